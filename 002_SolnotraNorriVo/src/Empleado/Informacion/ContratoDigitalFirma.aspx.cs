/*
 * Runs an ASP.NET page where an employee has a client sign digital contracts, and serves the
 * static page methods its browser script calls. Page_Load builds an employee drop-down once; every
 * page method reads the employee ObjSession stored under "Empleado" for the gym id, branch and
 * employee data, and throws a short message when it is missing. ConsultaClienteV checks which of
 * the requested contract codes the client still has to sign, the DetalleContrato methods and
 * Preguntas return texts with placeholders filled in and the questions to show, and
 * GuardarActualizar stores one signed detail record per plan row, its answers, and emails a
 * download link. Errors reach the client as exception messages, so each thrown text is what the
 * user sees.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.UI;
using System.Data;
using System.IO;
using NorriVo.Core.Helpers;
using EnvioMail = NorriVo.Core.Helpers.EnvioMail;
using System.Text;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    /// <summary>
    /// Page class whose static [WebMethod] members are callable from client script; only Page_Load
    /// and getConfiguration use an instance.
    /// </summary>
    public class Empleado_Informacion_ContratoDigitalFirma : System.Web.UI.Page
    {

        /// <summary>
        /// HTML option markup for the employee selector; it is filled only on the first GET, so on
        /// postbacks it stays an empty string.
        /// </summary>
        public string ListEmpleado = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Stops the load when RegistrarSesion reports no active session; the cast below
            // assumes the "Empleado" entry is an ObjSession.
            if (!RegistrarSesion.ValidarSiHaySesion()) return;
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Empleado"];

            // The list is built only on the first request; a postback leaves ListEmpleado empty.
            if (!IsPostBack)
            {
                EmpleadosBll objEmpleadosBLL = new EmpleadosBll(session.cdgimnasio);
                List<gim_empleados> ListaEmpleados = new List<gim_empleados>();
                ListaEmpleados = objEmpleadosBLL.GetEmployeesList(session.cdgimnasio);
                // The first option has value 0 and is preselected, so a value of 0 from the
                // browser means no employee was chosen.
                ListEmpleado = "<option value='0' selected='selected'>Seleccione</option>";

                foreach (gim_empleados temp in ListaEmpleados)
                {
                    string NomEmpleado = temp.emp_nombre + " " + temp.emp_primer_apellido + " " + temp.emp_segundo_apellido;
                    // The identification goes into the value attribute and the full name into the
                    // text, each encoded for its HTML context, so names with quotes or angle
                    // brackets do not break the markup.
                    ListEmpleado = ListEmpleado + "<option value='" + HttpUtility.HtmlAttributeEncode(temp.emp_identifi) + "'>" + HttpUtility.HtmlEncode(NomEmpleado) + "</option>";
                }
            }

        }


        /// <summary>
        /// Row returned by ConsultaClienteV, one per contract code that still needs a signature,
        /// taken from the first row of the VALIDARREQUIEREFIRMA result.
        /// </summary>
        public class ClientesPlanV
        {
            public string tipo { get; set; }
            public string plusu_numero_fact { get; set; }
            public string cli_identifi { get; set; }
            public string CLIENTE { get; set; }
        }

        /// <summary>
        /// Invoice row returned by FacturaListCliente; the purchase date is already formatted as a
        /// short date string.
        /// </summary>
        public class FacturaList
        {
            public string Factura { get; set; }
            public string Producto { get; set; }
            public string Fecha_Compra { get; set; }
            public string Dian { get; set; }
            public string Cobro { get; set; }
            public string codcobro { get; set; }

        }


        /// <summary>
        /// Contract returned to the browser; cont_firma_responsable holds the responsible party's
        /// signature image as a Base64 string, or an empty string when there is none.
        /// </summary>
        public class DatoContrato
        {
            public int cont_codigo { get; set; }
            public string cont_texto { get; set; }
            public string cont_firma_responsable { get; set; }
            public bool updateSave { get; set; }
            public int int_fkTipoContrato { get; set; }
            public string cuestionario { get; set; }
        }

        /// <summary>
        /// Payload posted to GuardarActualizar; field values are copied into the stored
        /// gim_detalle_contrato, but contract, plan and branch values are mostly taken from the
        /// database instead.
        /// </summary>
        public class gimdetalle_contrato
        {
            public int dtcont_FKcontrato { get; set; }
            public double dtcont_doc_cliente { get; set; }
            public string dtcont_huella_cliente { get; set; }
            public int dtcont_numero_plan { get; set; }
            public int dtcont_tipo_plan { get; set; }
            public int dtcont_sucursal_plan { get; set; }
            public int cdgimnasio { get; set; }
            public int dtcont_fkdia_codigo { get; set; }
            public bool bool_modificado_replica { get; set; }
            public string bits_replica { get; set; }
            /// <summary>
            /// For contract codes other than 4 this posted text is replaced by the configured
            /// template text before saving.
            /// </summary>
            public string dtcont_txtContrato { get; set; }
            public string dtcont_firma_cliente { get; set; }
            public bool dtcont_firmado_acudiente { get; set; }
            public int dtcont_modificado { get; set; }
            public int dtcont_numcontrato { get; set; }
            /// <summary>
            /// Pipe-separated question ids, matched by position with cuestionarioRespuesta, for
            /// example "5|7|" with "true|false|".
            /// </summary>
            public string cuestionario { get; set; }
            public string cuestionarioRespuesta { get; set; }
            /// <summary>
            /// Comma-separated contract type codes, for example "1,3,"; blank items are skipped.
            /// </summary>
            public string tipo { get; set; }
        }

        /// <summary>
        /// Turns the signature string posted by the browser into bytes by dropping its first 22
        /// characters and Base64-decoding the rest.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
                // Remove throws when the string is shorter than 22 characters or null; together
                // with a decode failure this falls to the catch.
                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception)
            {
                // Any failure yields null, so the caller stores a null signature instead of
                // getting an exception.
                return null;
            }
        }

        /// <summary>
        /// Inserts one answer row per question for the contract detail whose code is cdcontrato,
        /// which must already exist because GuardarActualizar calls this right after inserting it.
        /// </summary>
        private static void DetallePreguntas(int gymId, int cdcontrato, string Pregunta, string PreguntaResp, int intsucursal)
        {
            ContratoFirmaBll obj = new ContratoFirmaBll();

            if (!string.IsNullOrEmpty(Pregunta)) {
                // Both lists are split the same way and read by the same index, so answer i
                // belongs to question i; with "5|7|" and "true|false|" the rows are question 5 yes
                // and question 7 no.
                string[] ListPregunta = Pregunta.Split('|');
                string[] ListPreguntaResp = PreguntaResp.Split('|');
                
                if (ListPregunta.Length != 0) {
                    for (int i = 0; i < ListPregunta.Length; i++)
                    {
                        // Trailing or doubled separators give empty items; they are skipped
                        // instead of reaching Convert.ToInt32.
                        if (ListPregunta[i].ToString().Trim() == String.Empty) continue;

                        gim_detalle_preguntas objDetaPreg = new gim_detalle_preguntas();
                        objDetaPreg.cdgimnasio = gymId;
                        objDetaPreg.bits_replica = "111111111111111111111111111111";
                        objDetaPreg.bool_modificado_replica = true;
                        objDetaPreg.detpreg_Fkdetallecontrato = cdcontrato;
                        objDetaPreg.detpreg_Fkpregunta = Convert.ToInt32(ListPregunta[i].ToString());
                        objDetaPreg.detpreg_modificado = 1;
                        // Convert.ToBoolean accepts "true" or "false" in any letter case and
                        // throws on anything else, which stops the remaining inserts.
                        objDetaPreg.detpreg_sino = Convert.ToBoolean(ListPreguntaResp[i].ToString());
                        objDetaPreg.dtpreg_sucursalId = intsucursal;


                        obj.InsertarPreguntaDetalle(objDetaPreg);
                    }
                }
            }

            
        }

        /// <summary>
        /// Emails the client a link to download the signed contract and reports whether the send
        /// call was reached; a blank identification returns false without sending, and any
        /// exception also returns false, so callers never see mail errors.
        /// </summary>
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio, string cdContrato, string TipoContrato)
        {
            bool EnvioClaveVistaIOk = false;
            try
            {
                //Traer el nombre del gimnasio
                GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
                gim_gimnasio gimnasio = gimBll.GetGymById(cdgimnasio);
                string nombreGimnasio = "";
                if (gimnasio != null)
                {
                    if (gimnasio.gim_nombre_gimnasio != null)
                        nombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();
                }


                // The identification is put into the link, so with a blank value no mail is
                // attempted and the method returns false.
                if (IdentificacionUsuario != "")
                {

                    EnvioMail correo2 = new EnvioMail();
                    string mensajeEmail = "";
                    string linkDescarga = "";
                    // Builds the site root from the current request, for example scheme and host
                    // plus the application path, so the links point back to the server that
                    // handled the signing.
                    string urlServer = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;

                    string tipoContratoLink = urlServer + "/Cliente/DescargaContratos/Contrato.aspx";
                    // Only the exact label "Contrato por Plan" switches to the plan download page;
                    // any other label, including an empty one, uses the general page.
                    if (TipoContrato == "Contrato por Plan")
                    {
                        tipoContratoLink = urlServer + "/Cliente/DescargaContratos/ContratoPlan.aspx";
                    }

                    // The link carries gym id, client id, detail code and the contract label with
                    // spaces turned into underscores, so "Contrato por Plan" becomes
                    // "Contrato_por_Plan"; the same URL is also built as plain text for copying.
                    linkDescarga = "<a href='" + tipoContratoLink + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_") + "'>Descargar</a>";
                    string linkCopiar = tipoContratoLink + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_");

                    mensajeEmail = @"<h4>Hola!</h4> ##NombreCliente## !
                                <br/> Puedes ##LinkCont## tu ##TipoContrato##,
                               <br/>El el siguiente link: 
                                 ##Link##   
                                <br/>Es recomendable comenzar la descarga con Google Chrome  
                               <br/>Puedes imprimirlo o guardarlo como .PDF
                               <br/>Por favor no responder este email, es informativo.";


                    // Each placeholder is replaced in its exact, all-lowercase and all-uppercase
                    // forms; the name and contract label are HTML-encoded while the links are
                    // inserted as markup.
                    mensajeEmail = mensajeEmail.Replace("##NombreCliente##", HttpUtility.HtmlEncode(nombre))
                        .Replace("##NombreCliente##".ToLower(), HttpUtility.HtmlEncode(nombre.Trim()))
                        .Replace("##NombreCliente##".ToUpper(), HttpUtility.HtmlEncode(nombre.Trim()));

                    mensajeEmail = mensajeEmail.Replace("##TipoContrato##", HttpUtility.HtmlEncode(TipoContrato.Trim()))
                        .Replace("##TipoContrato##".ToLower(), HttpUtility.HtmlEncode(TipoContrato.Trim()))
                        .Replace("##TipoContrato##".ToUpper(), HttpUtility.HtmlEncode(TipoContrato.Trim()));

                    mensajeEmail = mensajeEmail.Replace("##LinkCont##", linkDescarga.Trim())
                        .Replace("##LinkCont##".ToLower(), linkDescarga.Trim())
                        .Replace("##LinkCont##".ToUpper(), linkDescarga.Trim());

                    mensajeEmail = mensajeEmail.Replace("##Link##", linkCopiar.Trim())
                        .Replace("##Link##".ToLower(), linkCopiar.Trim())
                        .Replace("##Link##".ToUpper(), linkCopiar.Trim());
                   
                    // The subject is prefixed with the gym's trimmed name, or nothing when the gym
                    // or its name was not found.
                    correo2.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, nombreGimnasio + " - ¡Descarga tu contrato!", mensajeEmail);


                    EnvioClaveVistaIOk = true;
                }

                // True only when the send call returned without throwing.
                return EnvioClaveVistaIOk;
            }
            catch (Exception)
            {
                return false;
            }


        }

        /// <summary>
        /// Converts plain text to HTML line by line: each space becomes a space plus a non-breaking
        /// space, and when allow is false the characters &lt;, &gt; and " are escaped.
        /// </summary>
        public static string parsetext(string text, bool allow)
        {
            StringBuilder html = new StringBuilder(text);
            // The spaces are replaced before escaping; the inserted "&nbsp;" contains no <, > or
            // ", so the order does not change the output.
            html.Replace(" ", " &nbsp;");

            if (!allow)
            {
                html.Replace("<", "&lt;");
                html.Replace(">", "&gt;");
                html.Replace("\"", "&quot;");
            }

            System.IO.StringReader sr = new System.IO.StringReader(html.ToString());
            System.IO.StringWriter sw = new System.IO.StringWriter();
            // Every line, including the last one, gets a trailing "<br>", so "a b\nc" becomes "a
            // &nbsp;b<br>c<br>"; an empty text gives an empty result.
            while (sr.Peek() > -1)
            {
                string temp = sr.ReadLine();
                sw.Write(temp + "<br>");
            }
            return sw.GetStringBuilder().ToString();
        }

        /// <summary>
        /// Builds the plain-text plan contract: a header with client, plan, price and payment data
        /// on separate lines, followed by the contract body.
        /// </summary>
        public static string GetCompleteContractin(eDataToDownloadContract dataEntity)
        {
            string contract = string.Empty;
            string cardText = string.Empty;
            bool isCardType = false;

            // With no data or an empty client id the result is an empty string, which
            // DetalleContratoPlan still returns as contract text.
            if (dataEntity != null && !string.IsNullOrEmpty(dataEntity.clientId))
            {
                isCardType = dataEntity.isCardType;

                if (isCardType)
                {
                    cardText = "Tipo de Tarjeta:";
                }
                else
                {
                    cardText = "Forma(s) de Pago:";
                }

                // Money values use the "C" format of the current culture; the branch name follows
                // the plan value on the same line rather than on a new one.
                contract = "CONTRATO \n Cliente: " + dataEntity.clientName +
               "\n Cedula: " + dataEntity.clientId +
               "\n Dirección: " + dataEntity.clientAddress +
               "\n Teléfono: " + dataEntity.clientTelephone +
               "\n Celular: " + dataEntity.clientCelular +
               "\n Email: " + dataEntity.clientMail +
               "\n Tipo de Plan: " + dataEntity.planType +
               "\n Fecha de Compra: " + dataEntity.buyDate +
               "\n Fecha de Inicio: " + dataEntity.startDate +
               "\n Valor de Inscripción: " + dataEntity.inscriptionValue.ToString("C") +
               "\n Valor del Plan: " + dataEntity.planValue.ToString("C") +
               " Sucursal: " + dataEntity.branchName +
               "\n" + cardText + "  " + dataEntity.cardType +
               "\n \n" + dataEntity.contract;
            }

            return contract;
        }

        /// <summary>
        /// Checks, for each contract code in the comma-separated tipo, that the client still has
        /// that contract to sign, and returns one row per accepted code; the first failed check
        /// throws, so no partial list is returned.
        /// </summary>
        [WebMethod]
        public static List<ClientesPlanV> ConsultaClienteV(string identificacion, string tipo)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            // "SesionMuerta" is the message the browser script receives when the session has
            // expired.
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoFirmaBll objContratoFirmaBLL = new ContratoFirmaBll();
            List<ClientesPlanV> ListaClientesVigentes = new List<ClientesPlanV>();
            DataTable dtValidaHour = new DataTable("tblResultado");

            DataTable dtc = new DataTable("tblResultadoC");
            DataTable dtr = new DataTable("tblResultadoR");
            DataTable dtchul = new DataTable("tblResultadoR");

            PlanesUsuarioBll ObjPlanUsuarioBLL = new PlanesUsuarioBll(session.cdgimnasio);
            List<gim_planes_usuario> ListaPlanUsuario = new List<gim_planes_usuario>();

            PlanesUsuarioEspecialBll ObjPlanUsuarioEspecialBLL = new PlanesUsuarioEspecialBll(session.cdgimnasio);
            List<gim_planes_usuario_especiales> ListaPlanUsuarioEspecial = new List<gim_planes_usuario_especiales>();

            ClientesBll Objcli = new ClientesBll(session.cdgimnasio);
            gim_clientes cliente = new gim_clientes();
            cliente = Objcli.GetClienteByIdentificacion(identificacion, session.cdgimnasio);
            if (cliente == null)
            {
                throw new Exception("El cliente no existe");
            }

            ListaPlanUsuario = ObjPlanUsuarioBLL.GetListaPlanesUsuariosVigentes(identificacion, session.cdgimnasio);
            ListaPlanUsuarioEspecial = ObjPlanUsuarioEspecialBLL.GetListaPlanesUsuariosEspecialesVigentes(identificacion, session.cdgimnasio);

            // The client needs at least one valid regular or special plan; both lists being null
            // or empty stops here.
            if ((ListaPlanUsuario == null || ListaPlanUsuario.Count == 0) && (ListaPlanUsuarioEspecial == null || ListaPlanUsuarioEspecial.Count == 0))
            {
                throw new Exception("El cliente no tiene plan adquirido para firmar");
            }


            // Example: "1,4," gives the codes "1", "4" and a trailing empty item that is skipped
            // below.
            string[] tipocont = tipo.Split(',');

            for (var i = 0; i < tipocont.Length; ++i)
            {
                if (tipocont[i].Trim() == String.Empty) continue;


                // Label used only in messages: codes 1 to 4 map to their names and any other code
                // to the biometric data consent label.
                string tipocontrato = tipocont[i].ToString() == "1" ? "Contrato General" :
                                      tipocont[i].ToString() == "2" ? "Contrato de Entrenamiento Personalizado" :
                                       tipocont[i].ToString() == "3" ? "Contrato Consentimiento Informado" :
                                        tipocont[i].ToString() == "4" ? "Contrato de planes" : "Consentimiento de datos biométricos";


                // An empty result from this procedure means the contract for this code is already
                // signed for the current validity, and the message tells the user the selection
                // will be removed.
                dtc = objContratoFirmaBLL.ConsultaSp("VALIDARCONTRATOVIGENCIA", identificacion, Convert.ToInt32(tipocont[i].ToString()), session.cdgimnasio);
                if (dtc.Rows.Count == 0)
                {
                    throw new Exception("El contrato " + tipocontrato + " ya fue firmado, por lo tanto será quitada su selección");
                }

                // An empty result here means no valid plan requires this contract.
                dtr = objContratoFirmaBLL.ConsultaSp("VALIDARREQUIEREFIRMAVIGENCIA", identificacion, Convert.ToInt32(tipocont[i].ToString()), session.cdgimnasio);
                if (dtr.Rows.Count == 0)
                {
                    throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                }

                #region CONTRATO HUELLA
                ContratoBll objContratoBll = new ContratoBll(session.cdgimnasio);
                gim_contrato objContrato = new gim_contrato();

                // Code 4 (plan contract) has no configured template lookup here; every other code
                // must have a configured contract and must not already be signed.
                if (tipocont[i].ToString() != "4")
                {
                    objContrato = objContratoBll.ContratoTipo(session.cdgimnasio, Convert.ToInt32(tipocont[i].ToString()));
                    if (objContrato != null)
                    {
                        // The signed check uses the contract's own type key from the template, not
                        // the raw code from the request.
                        dtchul = objContratoFirmaBLL.ConsultaSp("VALIDARCONTRATOFIRMADO", identificacion, Convert.ToInt32(objContrato.int_fkTipoContrato), session.cdgimnasio);
                        if (dtchul.Rows.Count > 0)
                        {
                            throw new Exception("El contrato " + tipocontrato + " ya fue firmado, por lo tanto será quitada su selección");
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontro el tipo de contrato");
                    }
                }
                #endregion

                if (tipocont[i].ToString() != "")
                {
                    // Only the first row is used, so a client with several plans still gets a
                    // single entry per code.
                    dtValidaHour = objContratoFirmaBLL.ConsultaSp("VALIDARREQUIEREFIRMA", identificacion, Convert.ToInt32(tipocont[i].ToString()), session.cdgimnasio);
                    if (dtValidaHour.Rows.Count > 0)
                    {
                        ClientesPlanV temp = new ClientesPlanV();
                        temp.CLIENTE = dtValidaHour.Rows[0]["CLIENTE"].ToString();
                        temp.cli_identifi = dtValidaHour.Rows[0]["cli_identifi"].ToString();
                        temp.plusu_numero_fact = dtValidaHour.Rows[0]["plusu_numero_fact"].ToString();
                        temp.tipo = dtValidaHour.Rows[0]["tipo"].ToString();
                        ListaClientesVigentes.Add(temp);
                    }
                    else
                    {
                        throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                    }
                }
                else if (tipocont[i].ToString() == "4")
                {
                    ClientesBll Objcli1 = new ClientesBll(session.cdgimnasio);
                    ClientesPlanV temp = new ClientesPlanV();
                    gim_clientes cliente1 = new gim_clientes();
                    cliente1 = Objcli1.GetClienteByIdentificacion(identificacion, session.cdgimnasio);
                    if (cliente1 != null)
                    {
                        temp.CLIENTE = cliente1.cli_nombres.ToString() + " " + cliente1.cli_primer_apellido.ToString() +" "+ cliente1.cli_segundo_apellido.ToString();
                        temp.cli_identifi = cliente1.cli_identifi.ToString();
                        temp.plusu_numero_fact = dtValidaHour.Rows[0]["plusu_numero_fact"].ToString();
                        temp.tipo = "4";
                        ListaClientesVigentes.Add(temp);
                    }

                }
        }

            // The list has one entry per non-blank code, in the order they were sent.
            return ListaClientesVigentes;
        }


        /// <summary>
        /// Returns the client's invoices: tipo 0 lists general purchase invoices, tipo 4 plan
        /// invoices, and any other value gives an empty list because the table stays empty.
        /// </summary>
        [WebMethod]
        public static List<FacturaList> FacturaListCliente(string identificacion, int tipo)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoFirmaBll objContratoFirmaBLL = new ContratoFirmaBll();
            List<FacturaList> ListaClientesVigentes = new List<FacturaList>();

            DataTable dt = new DataTable("tblResultado");
            if (tipo == 0) { 

                dt = objContratoFirmaBLL.ConsultaSp("SELECCIONACLIENTEFACT", identificacion, 0, session.cdgimnasio);
            }else if (tipo == 4) {
                dt = objContratoFirmaBLL.ConsultaSp("SELECCIONARFACPLAN", identificacion, 0, session.cdgimnasio);
            }
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FacturaList temp = new FacturaList();
                    temp.Dian = dt.Rows[i]["Dian"].ToString();
                    temp.Factura = dt.Rows[i]["Factura"].ToString();
                    // The date column is parsed from its string form with the server culture and
                    // returned as a short date, so its format follows the server settings.
                    temp.Fecha_Compra = Convert.ToDateTime(dt.Rows[i]["Fecha_Compra"].ToString()).ToShortDateString();
                    temp.Producto = dt.Rows[i]["Producto"].ToString();
                    temp.Cobro = dt.Rows[i]["Cobro"].ToString();
                    temp.codcobro = dt.Rows[i]["codcobro"].ToString();
                    ListaClientesVigentes.Add(temp);
                }
            }
            return ListaClientesVigentes;
        }

        /// <summary>
        /// Returns the configured contract for a type with the client's and employee's data filled
        /// in, as a list of zero or one items; an unknown type or client gives an empty list.
        /// </summary>
        [WebMethod]
        public static List<DatoContrato> DetalleContrato(int tipo, string identificacion)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            List<DatoContrato> ListaResultado = new List<DatoContrato>();

            ContratoBll objContratoBLL = new ContratoBll(session.cdgimnasio);
            gim_contrato objContrato = new gim_contrato();
            objContrato = objContratoBLL.ContratoTipo(session.cdgimnasio, tipo);
            if (objContrato != null)
            {
                ClientesBll Objcli = new ClientesBll(session.cdgimnasio);
                gim_clientes cliente = new gim_clientes();
                cliente = Objcli.GetClienteByIdentificacion(identificacion, session.cdgimnasio);
                if (cliente != null)
                {
                    DatoContrato temp = new DatoContrato();
                    temp.cont_codigo = objContrato.cont_codigo;
                    var base64 = "";
                    // The stored signature image is sent as Base64 so the browser can show it;
                    // with none stored the field is an empty string.
                    if (objContrato.cont_firma_responsable != null)
                    {
                        byte[] imgdef = objContrato.cont_firma_responsable.ToArray();
                        base64 = Convert.ToBase64String(imgdef);
                    }
                    temp.cont_firma_responsable = base64;
                    // Placeholders are replaced by exact match; the client name is joined with
                    // single spaces whatever parts are empty, and the date uses the server's short
                    // date format.
                    temp.cont_texto = objContrato.cont_texto.Replace("<<NombreCliente>>", cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido)
                        .Replace("<<IdentificacionCliente>>", identificacion)
                        .Replace("<<NombreEmpleado>>", session.NombreUsuario + " " + session.ApellidoUsuario)
                        .Replace("<<IdentificacionEmpleado>>", session.IdentificacionUsuario)
                        .Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString());
                    temp.int_fkTipoContrato = Convert.ToInt32(objContrato.int_fkTipoContrato);
                    ListaResultado.Add(temp);
                }
            }
            return ListaResultado;
        }

        /// <summary>
        /// Saves the client's signature for each requested contract code, inserting one detail
        /// record per plan row that still needs it, then its question answers and a download email;
        /// returns true only when every code went through.
        /// </summary>
        [WebMethod]
        public static bool GuardarActualizar(gimdetalle_contrato jsonClase)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            // Each non-blank code is processed separately; an exception on any code stops the
            // loop, and nothing here undoes inserts made for earlier codes or rows.
            string[] tipocont = jsonClase.tipo.Split(',');

            if (tipocont.Length != 0)
            {
                for (var i = 0; i < tipocont.Length; ++i)
                {
                    if (tipocont[i].Trim() == String.Empty) continue;

                    ContratoFirmaBll objContratoFirmaBLL = new ContratoFirmaBll();
                    DataTable dt = new DataTable("tblResultado");
                    // The client id is the numeric document turned into text with its default
                    // formatting, so it must match the stored identification in that form.
                    dt = objContratoFirmaBLL.ConsultaSp("VALIDARREQUIEREFIRMA", jsonClase.dtcont_doc_cliente.ToString(), Convert.ToInt32(tipocont[i].ToString()), session.cdgimnasio);

                    if (dt.Rows.Count > 0)
                    {

                        // Each returned row is one plan that needs this contract, and each gets
                        // its own detail record, answer rows and email.
                        for (int x = 0; x < dt.Rows.Count; ++x)
                        {


                            gim_detalle_contrato obj = new gim_detalle_contrato();
                            var numfact = dt.Rows[x]["plusu_numero_fact"].ToString();
                            var tipoplan = dt.Rows[x]["Tipo_plan"].ToString();
                            var sucursal = dt.Rows[x]["plusu_sucursal"].ToString();
                            var fkdiacod = dt.Rows[x]["plusu_fkdia_codigo"].ToString();
                            obj.cdgimnasio = session.cdgimnasio;
                            // An empty signature stops the save before the first insert for this
                            // code; a null one passes here and reaches Base64ToImage.
                            if (jsonClase.dtcont_firma_cliente == "")
                            {
                                throw new Exception("Recuerda firmar el contrato");
                            }
                            obj.dtcont_firma_cliente = Base64ToImage(jsonClase.dtcont_firma_cliente);
                            obj.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                            obj.bits_replica = jsonClase.bits_replica;
                            obj.bool_modificado_replica = jsonClase.bool_modificado_replica;
                            obj.dtcont_doc_cliente = jsonClase.dtcont_doc_cliente;
                            obj.dtcont_fecha_firma = DateTime.Now;
                            ClientesBll Objcli = new ClientesBll();
                            gim_clientes cliente = new gim_clientes();
                            cliente = Objcli.GetClienteByIdentificacion(jsonClase.dtcont_doc_cliente.ToString(), session.cdgimnasio);
                            if (cliente != null)
                            {
                                // When the client record has a guardian field, the flag is true
                                // only if that field is not blank; without the field or the
                                // client, the flag from the request is used.
                                if (cliente.cli_acudiente != null)
                                {
                                    obj.dtcont_firmado_acudiente = (cliente.cli_acudiente.ToString().Trim() != "") ? true : false;
                                }
                                else
                                {
                                    obj.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                                }


                            }
                            else
                            {
                                obj.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                            }
                            int tempinttipo = Convert.ToInt32(tipocont[i].ToString());
                            ContratoBll objContratoBLL = new ContratoBll();
                            gim_contrato objContrato = new gim_contrato();

                            PlanesUsuarioBll objPlanUsuarioBLL = new PlanesUsuarioBll();
                            gim_planes_usuario objPlanUsuario = new gim_planes_usuario();

                            // Codes other than 4 take the contract key and text from the
                            // configured template and the plan, branch and day values from the
                            // current row.
                            if (tempinttipo != 4)
                            {
                                objContrato = objContratoBLL.ContratoTipo(session.cdgimnasio, tempinttipo);
                                if (objContrato != null)
                                {
                                    obj.dtcont_FKcontrato = objContrato.int_fkTipoContrato.Value;
                                    // The template text overwrites the text posted by the browser
                                    // for these codes.
                                    obj.dtcont_txtContrato = objContrato.cont_texto;
                                }
                                else
                                {
                                    throw new Exception("No se encontro el tipo de contrato configurado");
                                }
                                obj.dtcont_fkdia_codigo = Convert.ToInt32(fkdiacod);
                                obj.dtcont_modificado = 1;
                                obj.dtcont_numero_plan = Convert.ToInt32(numfact);
                                obj.dtcont_sucursal_plan = Convert.ToInt32(sucursal);
                                obj.dtcont_tipo_plan = Convert.ToInt32(tipoplan);
                            }
                            else
                            {
                                // For code 4 the plan comes from the plan number posted by the
                                // browser; when it is not found, the current row's values are used
                                // instead.
                                objPlanUsuario = objPlanUsuarioBLL.PlanUsuarioNumIdent(jsonClase.dtcont_numero_plan, session.cdgimnasio, jsonClase.dtcont_doc_cliente.ToString());
                                obj.dtcont_FKcontrato = 4;
                                obj.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                                if (objPlanUsuario != null)
                                {
                                    obj.dtcont_fkdia_codigo = Convert.ToInt32(objPlanUsuario.plusu_fkdia_codigo);
                                    obj.dtcont_modificado = 1;
                                    obj.dtcont_numero_plan = Convert.ToInt32(objPlanUsuario.plusu_numero_fact);
                                    obj.dtcont_sucursal_plan = Convert.ToInt32(objPlanUsuario.plusu_sucursal);
                                    // Plan contracts are always stored with plan type 2, whatever
                                    // the row says.
                                    obj.dtcont_tipo_plan = Convert.ToInt32(2);
                                }
                                else
                                {
                                    obj.dtcont_fkdia_codigo = Convert.ToInt32(fkdiacod);
                                    obj.dtcont_modificado = 1;
                                    obj.dtcont_numero_plan = Convert.ToInt32(numfact);
                                    obj.dtcont_sucursal_plan = Convert.ToInt32(sucursal);
                                    obj.dtcont_tipo_plan = Convert.ToInt32(tipoplan);
                                }
                            }

                            if (obj != null)
                            {
                                // The insert returns the new detail code, which links the question
                                // answers and goes into the email link.
                                int codigoDetalle = objContratoFirmaBLL.InsertarContratoDetalle(obj);
                                // Answers are saved against the detail just inserted and the
                                // employee's branch from the session.
                                DetallePreguntas(session.cdgimnasio, codigoDetalle, jsonClase.cuestionario, jsonClase.cuestionarioRespuesta, session.IdSucursal);
                                if (cliente != null)
                                {
                                    if (cliente.cli_mail != null)
                                    {
                                        var nombreCli = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;
                                        gim_tipo_contrato tipoContrato = new gim_tipo_contrato();
                                        // For code 4 objContrato still holds its freshly
                                        // constructed value, so the type lookup uses its unset
                                        // key; when no type is found the label falls back to
                                        // "Contrato por Plan" for code 4 and to an empty string
                                        // otherwise.
                                        tipoContrato = objContratoBLL.getTipoContratosCod(session.cdgimnasio, Convert.ToInt32(objContrato.int_fkTipoContrato));
                                        string tipoContratonombre = "";
                                        if (tipoContrato != null)
                                        {
                                            tipoContratonombre = tipoContrato.gim_descripcion.ToString();
                                        }
                                        else
                                        {
                                            tipoContratonombre = (tempinttipo.ToString() == "4") ? "Contrato por Plan" : "";
                                        }
                                        LogEmailSendingHelper objLogHelp = new LogEmailSendingHelper();
                                        bool response = EnvioCorreo(jsonClase.dtcont_doc_cliente.ToString(), nombreCli, cliente.cli_mail.Trim(), session.cdgimnasio, codigoDetalle.ToString(), tipoContratonombre);
                                        // The mail log is written only for plan contracts whose
                                        // email was sent and whose plan was found by number.
                                        if (tempinttipo == 4 & response)
                                        {
                                            if (objPlanUsuario != null) objLogHelp.InsertLogEmailSending(session.cdgimnasio, session.IdSucursal, objPlanUsuario.plusu_numero_fact, jsonClase.dtcont_doc_cliente.ToString(), nombreCli, objPlanUsuario.plusu_codigo_plan.Value, cliente.cli_mail.Trim());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo cargar los datos para guardar la firma.");
                            }

                        }
                    }
                    else
                    {
                        throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                    }
                }

            }
            else
            {
                throw new Exception("No se encontraron contratos para firmar.");
            }
            return true;
        }

        /// <summary>
        /// Returns the questions configured for a contract code within the session gym.
        /// </summary>
        [WebMethod]
        public static List<gim_preguntas> Preguntas(int cdcontrato)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoBll objContratoBLL = new ContratoBll(session.cdgimnasio);
            List<gim_preguntas> resultado = new List<gim_preguntas>();
            resultado = objContratoBLL.getPreguntas(session.cdgimnasio, cdcontrato);
            return resultado;
        }

        /// <summary>
        /// Returns the contract types configured for the session gym.
        /// </summary>
        [WebMethod]
        public static List<gim_tipo_contrato> Consultartipocontratos()
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoBll objContratoBLL = new ContratoBll(session.cdgimnasio);
            List<gim_tipo_contrato> resultado = new List<gim_tipo_contrato>();
            resultado = objContratoBLL.getTipoContratos(session.cdgimnasio);
            return resultado;
        }

        /// <summary>
        /// Returns the plan contract built from the purchase data of plan codplan for the client in
        /// the session branch, as a list of zero or one items.
        /// </summary>
        [WebMethod]
        public static List<DatoContrato> DetalleContratoPlan(int tipo, string identificacion, int codplan)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            PlanesUsuarioBll objPlanUser = new PlanesUsuarioBll(session.cdgimnasio);
            List<DatoContrato> ListaResultado = new List<DatoContrato>();
            eDataToDownloadContract dataEntity = new eDataToDownloadContract();

            // No data for that plan, client and branch gives an empty list.
            dataEntity = objPlanUser.GetDataContract(session.cdgimnasio, session.IdSucursal, codplan, identificacion);
            if (dataEntity != null)
            {
                LogEmailSendingHelper logHelper = new LogEmailSendingHelper();

                DatoContrato temp = new DatoContrato();
                temp.cont_codigo = 4;

                var base64 = "";
                temp.cont_firma_responsable = base64;
                // Plan contracts use code 4 and no responsible signature; the built text already
                // uses newlines, and any <br> or </br> in the stored body is turned into a newline
                // too.
                temp.cont_texto = GetCompleteContractin(dataEntity).Replace("<br>", "\n").Replace("</br>", "\n");
                temp.int_fkTipoContrato = 4;
                ListaResultado.Add(temp);
            }
            return ListaResultado;
        }

        /// <summary>
        /// Returns the biometric data consent contract for the client, filled with data from the
        /// client's latest valid plan, as a list of zero or one items.
        /// </summary>
        [WebMethod]
        public static List<DatoContrato> DetalleContratoDatosBiometricos(int tipo, string identificacion)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            List<DatoContrato> ListaResultado = new List<DatoContrato>();

            ContratoBll objContratoBLL = new ContratoBll();
            gim_contrato objContrato = new gim_contrato();
           
            gim_planes_usuario objPlanUsuario = new gim_planes_usuario();
            PlanesUsuarioBll objPlanUsuarioBLL = new PlanesUsuarioBll();

            EmpleadosBll objEmpleadosBLL = new EmpleadosBll();
            gim_empleados objEmpleado = new gim_empleados();

            ClientesBll objClientesBLL = new ClientesBll();
            gim_clientes cliente = new gim_clientes();
            
            PlanesBll objPlanBLL = new PlanesBll();
            gim_planes objPlan = new gim_planes();
            
            // Only an active client is looked up here; a null client still lets the contract be
            // built, with the client placeholders left empty.
            cliente = objClientesBLL.GetClienteByIdentificacionActivo(identificacion, session.cdgimnasio);
            objContrato = objContratoBLL.ContratoTipo(session.cdgimnasio, tipo);
            objPlanUsuario = objPlanUsuarioBLL.GetUltimoPlanDelClienteVigente(identificacion, session.cdgimnasio);

            // Both the configured contract and a valid plan are needed; otherwise the list is
            // empty.
            if (objContrato != null && objPlanUsuario != null)
            {
                DatoContrato temp = new DatoContrato();
                temp.cont_codigo = objContrato.cont_codigo;
                var base64 = "";
                if (objContrato.cont_firma_responsable != null)
                {
                    byte[] imgdef = objContrato.cont_firma_responsable.ToArray();
                    base64 = Convert.ToBase64String(imgdef);
                }
                temp.cont_firma_responsable = base64;

                // The employee filled into the text is the user recorded on the plan purchase, not
                // the employee who is logged in.
                objEmpleado = objEmpleadosBLL.GetEmpleadoByIdentificacion(objPlanUsuario.plusu_usuario, session.cdgimnasio);
                objPlan = objPlanBLL.GetPlanByIdPlan(Convert.ToInt32(objPlanUsuario.plusu_codigo_plan), session.cdgimnasio);

                temp.cont_texto = GetContractText(objContrato.cont_texto, objPlanUsuario, cliente, objEmpleado, objPlan);
                temp.int_fkTipoContrato = Convert.ToInt32(objContrato.int_fkTipoContrato);
                ListaResultado.Add(temp);
            }

            return ListaResultado;
        }


        /// <summary>
        /// Returns the extra charges of an invoice as id and description pairs, or null instead of
        /// an empty list when the invoice has none.
        /// </summary>
        [WebMethod]
        public static List<CobroAdicional> CobroAdicionalListCliente(string nfactura)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoFirmaBll objContratoFirmaBLL = new ContratoFirmaBll();
            List<CobroAdicional> ListaCobroAdicional = new List<CobroAdicional>();

            DataTable dt = new DataTable("tblResultado");
            dt = objContratoFirmaBLL.ConsultaSp("SELECCIONACOBROADIFACT", nfactura, 0, session.cdgimnasio);
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CobroAdicional temp = new CobroAdicional();
                    // The codcobro column must hold an integer; another value throws and aborts
                    // the call.
                    temp.idCobroAdicional = Convert.ToInt32(dt.Rows[i]["codcobro"].ToString());
                    temp.cobroAdicional = dt.Rows[i]["Cobro"].ToString();
                    ListaCobroAdicional.Add(temp);
                }
            }
            else
            {
                return null;
            }
            return ListaCobroAdicional;
        }

        /// <summary>
        /// Permite generar el contrato digital
        /// </summary>
        private static string GetContractText(string cont_texto, gim_planes_usuario pu, gim_clientes client, gim_empleados employee, gim_planes plan)
        {
            // An empty or null template gives an empty text; otherwise every placeholder is
            // replaced, with an empty value for any missing object.
            string contractText = string.Empty;


            string nombreclte = string.Empty;
            string identificacion = string.Empty;

            string nombreEmpleado = string.Empty;
            string idEmpleado = string.Empty;

            string codigoPlan = string.Empty;
            string nombrePlan = string.Empty;
            string numeroFactura = string.Empty;

            string fechaFirma = string.Empty;

            if (!string.IsNullOrEmpty(cont_texto))
            {
                if (client != null)
                {
                    // Null name parts become empty strings, so the pieces are still joined by two
                    // spaces; first name A with first surname B and no second surname gives "A B
                    // ".
                    nombreclte = (client.cli_nombres == null ? "" : client.cli_nombres) + " " + (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido);
                    identificacion = client.cli_identifi;
                }

                if (employee != null)
                {
                    idEmpleado = employee.emp_identifi;
                    // The employee name is emp_nombre followed by emp_segundo_apellido.
                    nombreEmpleado = (employee.emp_nombre == null ? "" : employee.emp_nombre) + " " + (employee.emp_segundo_apellido == null ? "" : employee.emp_segundo_apellido);
                }

                if (plan != null)
                {
                    codigoPlan = plan.pla_codigo.ToString();
                    nombrePlan = plan.pla_descripc;
                }

                if (pu != null)
                {
                    numeroFactura = pu.plusu_numero_fact.ToString();
                }

                //obtien la fecha actual
                fechaFirma = DateTime.Now.ToString("yyyy-MM-dd");

                // The signing date is written as yyyy-MM-dd here, unlike the short date used by
                // DetalleContrato.
                contractText = cont_texto.Replace("<<NombreCliente>>", nombreclte)
                        .Replace("<<IdentificacionCliente>>", identificacion)
                        .Replace("<<NombreEmpleado>>", nombreEmpleado)
                        .Replace("<<IdentificacionEmpleado>>", idEmpleado)
                        .Replace("<<NombrePlan>>", nombrePlan)
                        .Replace("<<CodigoPlan>>", codigoPlan)
                        .Replace("<<CodigoFactura>>", numeroFactura)
                        .Replace("<<FechaFirma>>", fechaFirma);
            }

            return contractText;
        }


        /// <summary>
        /// Returns the gym configuration with only the tablet settings for the session branch and
        /// form 1; a missing session throws "SessionFailed".
        /// </summary>
        [WebMethod]
        public static eConfiguration getConfigurationServer()
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("SessionFailed");

            // A page instance is created only to reach the private instance method; it is not
            // processed as a page request.
            Empleado_Informacion_ContratoDigitalFirma contract = new Empleado_Informacion_ContratoDigitalFirma();
            return contract.getConfiguration(session.cdgimnasio, session.IdSucursal);
        }

        private eConfiguration getConfiguration(int cdgimnasio, int branchId)
        {
            ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);
            eConfiguration configuration = configBll.getConfiguration(cdgimnasio);
            // Keeps only tablet settings for this branch and form id 1; when none match, the list
            // is empty rather than null.
            List<eTabletConfiguration> configurationList = configuration.tabletConfigurations.FindAll(x => x.branchId == branchId && x.formId == 1);
            configuration.tabletConfigurations = configurationList;
            return configuration;
        }
    }
}
