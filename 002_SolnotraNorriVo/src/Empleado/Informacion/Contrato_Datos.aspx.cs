/*
 * Runs a page for editing a gym's contracts. On first load it builds HTML option tags for the
 * contract types into a public string for the markup, and everything else goes through static page
 * methods called by the client. Each page method reads the gym code from the "Empleado" session
 * and throws when the session is gone. They list contracts, return one contract's detail, its
 * signature as Base64, or its questions, and save a contract. Saving rejects a contract type
 * already used by another contract, turns the sent signature text into bytes, inserts or updates,
 * and then writes the pipe-separated questions under that contract's id.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Net.Sockets;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using CoreImage = NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_ContratoDatos : Page
    {

        /// <summary>
        /// Public so the markup can emit it. It is filled only on the first request, so on
        /// postbacks it stays empty.
        /// </summary>
        public string ListTipocontrato = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!RegistrarSesion.ValidarSiHaySesion()) return;
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
            objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                ContratoBll obj = new ContratoBll(objSesion.cdgimnasio);
                List<gim_tipo_contrato> ExisteContrato = new List<gim_tipo_contrato>();
                ExisteContrato = obj.getTipoContratos(objSesion.cdgimnasio);
                // The "0" option comes preselected, so no real type is chosen until the user picks
                // one.
                ListTipocontrato = "<option value='0' selected='selected'>Seleccione</option>";

                foreach (gim_tipo_contrato predef in ExisteContrato)
                {
                    // Contract type code 4 is left out of the list.
                    if (predef.gim_codigo_contrato != 4)
                    {
                        // Both the value and the description are encoded, so database text can't
                        // break the option markup.
                        ListTipocontrato += "<option value='" + HttpUtility.HtmlAttributeEncode(Convert.ToString(predef.gim_codigo_contrato)) + "'>" + HttpUtility.HtmlEncode(predef.gim_descripcion) + "</option>";
                    }
                }
            }
        }
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
                // The first 22 characters are removed before decoding. Null input, input shorter
                // than that, or invalid Base64 all end in the catch and return null, which
                // GuardarActualizar then stores as the signature.
                base64String = base64String.Remove(0, 22);
                // Convert Base64 String to byte[]                 
                byte[] imageBytes = Convert.FromBase64String(base64String);

                return imageBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Pregunta and codigo are parallel pipe-separated lists. For example, codigo "12|0|" with
        /// Pregunta "A|B|C" updates code 12 with "A" and code 0 with "B", and skips "C" because its
        /// code segment is empty. codigo must have at least as many segments as Pregunta, or
        /// code[i] throws IndexOutOfRangeException.
        /// </summary>
        private static void DetallePreguntas(int gymId, int cdcontrato, string codigo, string Pregunta)
        {
            ContratoBll objBllContrato = new ContratoBll(gymId);
            if (!string.IsNullOrEmpty(Pregunta))
            {
                string[] data = Pregunta.Split('|');
                string[] code = codigo.Split('|');
                if (data.Length > 0)
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (code[i].ToString() != "")
                        {
                            gim_preguntas item = new gim_preguntas();
                            item.cdgimnasio = gymId;
                            // A code of "0" maps to 0; any other non-empty segment must parse as
                            // an int, or Convert.ToInt32 throws.
                            item.preg_codigo = code[i].ToString() == "" ? 0 : (code[i].ToString() == "0" ? 0 : Convert.ToInt32(code[i].ToString()));
                            item.int_fkcodigo_contrato = cdcontrato;
                            item.preg_descripcion = data[i].ToString();
                            // The same replica flag string and modified marker are set on
                            // contracts in GuardarActualizar.
                            item.bits_replica = "111111111111111111111111111111";
                            item.pre_modificado = 1;
                            objBllContrato.UpdatePreguntas(item);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Deserialized from the client's JSON for GuardarActualizar. updateSave true means insert
        /// a new contract and false means update cont_codigo. cuestionario and codigo use the
        /// pipe-separated format that DetallePreguntas reads.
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

        [WebMethod]
        public static List<gim_contrato> WM_ConsultaPrincipal()
        {
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();

            objSesion = (global::NorriVo.Core.Session.ObjSession) System.Web.HttpContext.Current.Session["Empleado"];
            // Throwing a fixed "SesionMuerta" message lets the calling script tell an expired
            // session apart from other errors.
            if (objSesion == null) throw new Exception("SesionMuerta");            

            ContratoBll objContratoBll = new ContratoBll();
            List<gim_contrato> contact = new List<gim_contrato>();

            contact = objContratoBll.GetAllsContratoByGymList(objSesion.cdgimnasio);

            return contact;
        }

        [WebMethod]
        public static List<gim_contrato> DetalleContrato(int codigoContrato)
        {
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();

            objSesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("SesionMuerta");

            ContratoBll objContratoBll = new ContratoBll(objSesion.cdgimnasio);
            List<gim_contrato> getObjContrato = new List<gim_contrato>();

            // Both the gym code and the contract code are passed, so a contract is looked up only
            // within the session's gym.
            getObjContrato = objContratoBll.ContratoCodigo(objSesion.cdgimnasio, codigoContrato);

            return getObjContrato;
        }

        [WebMethod]
        public static string convertFirma(int codigoContrato)
        {
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();

            objSesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("SesionMuerta");

            ContratoBll objContratoBll = new ContratoBll(objSesion.cdgimnasio);
            gim_contrato getObjContrato = new gim_contrato();

            // The contract is fetched by gym and code; a missing signature returns an empty
            // string.
            getObjContrato = objContratoBll.ContratoGym(objSesion.cdgimnasio, codigoContrato);
            string imagenfirma = "";

            //Implementacion de BYTE
            if ( getObjContrato.cont_firma_responsable != null)
            {
                byte[] mimeType = getObjContrato.cont_firma_responsable.ToArray();
                
                // The result is plain Base64 without the 22-character prefix that Base64ToImage
                // strips on the way in.
                imagenfirma = Convert.ToBase64String(mimeType);
            }

            return imagenfirma;
        }

        [WebMethod]
        public static bool GuardarActualizar(DatoContrato jsonClase)
        {

            bool validation = jsonClase.updateSave;

            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
            objSesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            // This method throws "DeadSession", whereas the other page methods here throw
            // "SesionMuerta".
            if (objSesion == null)
                throw new Exception("DeadSession");

            ContratoBll objContratoBll = new ContratoBll(objSesion.cdgimnasio);

            gim_contrato contrato = new gim_contrato();

            contrato.cdgimnasio = objSesion.cdgimnasio;

            // On insert, cont_codigo keeps its default, and the id returned by InsertarContrato is
            // used for the questions instead.
            if (!validation)
            {
                contrato.cont_codigo = jsonClase.cont_codigo;
            }

            ContratoBll verif_contract = new ContratoBll();
            List<gim_contrato> get_contratoGym = new List<gim_contrato>();

            get_contratoGym = verif_contract.GetAllsContratoByGymList(objSesion.cdgimnasio);

            // Each contract type may belong to only one contract. On insert, any match rejects the
            // save. On update, a match counts only if it is another contract, so updating contract
            // 5 of type 2 passes unless, say, contract 7 is also type 2.
            foreach (gim_contrato item in get_contratoGym)
            {
                if (validation)
                {
                    if (item.int_fkTipoContrato == jsonClase.int_fkTipoContrato)
                    {
                        throw new Exception("Ya existe un contrato asociado a este tipo de contrato");
                    }
                }
                else
                {
                    if (item.int_fkTipoContrato == jsonClase.int_fkTipoContrato)
                    {
                        if (item.cont_codigo != jsonClase.cont_codigo)
                        {
                            throw new Exception("Ya existe un contrato asociado a este tipo de contrato");
                        }                        
                    }
                }
            }

            //Implementacion de BYTE
            contrato.cont_firma_responsable = Base64ToImage(jsonClase.cont_firma_responsable);
            contrato.cont_texto = jsonClase.cont_texto;
            contrato.int_fkTipoContrato = jsonClase.int_fkTipoContrato;
            contrato.bits_replica = "111111111111111111111111111111";
            // Every saved contract, whether new or updated, is set active and shown.
            contrato.cont_activar = true;
            contrato.cont_modificado = 1;
            contrato.cont_mostrar_contrato = true;

            if (validation)
            {
                // The new contract's id links its questions, while the update branch uses the code
                // sent by the client.
                int IDCONTRATO = objContratoBll.InsertarContrato(contrato);
                DetallePreguntas(objSesion.cdgimnasio, IDCONTRATO, jsonClase.codigo, jsonClase.cuestionario);

                // Both branches return true; any failure reaches the client as an exception.
                return true;
            }
                
            else
            {
                objContratoBll.ActualizarContrato(contrato);
                DetallePreguntas(objSesion.cdgimnasio, jsonClase.cont_codigo, jsonClase.codigo, jsonClase.cuestionario);
                return true;
            }
        }

        [WebMethod]
        public static List<gim_preguntas> Preguntas(int cdcontrato)
        {
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();

            objSesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("SesionMuerta");

            ContratoBll objContratoBll = new ContratoBll(objSesion.cdgimnasio);

            List<gim_preguntas> get_Pregunta_Contrato = new List<gim_preguntas>();

            // Questions are read by gym and contract code, matching the codes that
            // DetallePreguntas writes.
            get_Pregunta_Contrato = objContratoBll.getPreguntas(objSesion.cdgimnasio, cdcontrato);

            return get_Pregunta_Contrato;
        }


    }
}
