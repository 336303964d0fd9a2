/*
 * Backs the kiosk page where a client signs a plan contract, through static web methods called
 * from the browser. ConsultarContratosPlan builds the contract HTML with GetCompleteContractin,
 * from the client's plan data or, when there is none, from a pending pre-invoice.
 * GuardarFirmacontrato decodes the drawn signature or fingerprint image. It stores one
 * contract-detail row per plan that the stored procedure reports as needing a signature, or one
 * pre-invoice row as a fallback, and emails a download link per row through EnvioCorreo.
 * ValidarExistenciaHuellaCliente matches a captured fingerprint against the client's stored
 * templates, and getConfigurationServer returns the gym configuration narrowed to one branch's
 * tablet settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Quiosco.Principal
{
    public class signcontract : Page
    {
        public class huellaCodigo
        {
            public string codigo { get; set; }
            public byte[] huella { get; set; }
            public int calidad { get; set; }
        }

        public class Conexiones
        {
            public string ip { get; set; }
            public string puerto { get; set; }
            public string gym { get; set; }
        }

        /// <summary>
        /// Element type of the list returned by ConsultarContratosPlan, which fills only cont_texto
        /// and cont_firma_responsable.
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
        /// JSON payload received by GuardarFirmacontrato. dtcont_firma_cliente carries the prefixed
        /// base64 image, which is stored as a signature or a fingerprint depending on tipofirma.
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
            public string dtcont_txtContrato { get; set; }
            public string dtcont_firma_cliente { get; set; }
            public bool dtcont_firmado_acudiente { get; set; }
            public int dtcont_modificado { get; set; }
            public int dtcont_numcontrato { get; set; }
            public string cuestionario { get; set; }
            public string cuestionarioRespuesta { get; set; }
            public string tipo { get; set; }
        }

        /// <summary>
        /// One invoice to be signed. Each entry yields one contract-detail insert and one email in
        /// GuardarFirmacontrato. Pre-invoice entries carry dianId 0 and planType 2.
        /// </summary>
        public class eDataToSignContract
        {
            public int invoiceId { get; set; }
            public int planType { get; set; }
            public int branchPlan { get; set; }
            public int dianId { get; set; }
        }

        public string contrato = "";

        /// <summary>
        /// On a first request with both id and Qc present, a missing Session["inactividad"]
        /// redirects to Default.aspx with the same id. Redirect(…, false) does not end the
        /// response, and any exception is caught here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    if (Request.QueryString["id"] != null &&
                        Request.QueryString["Qc"] != null)
                    {
                        if (Session["inactividad"] == null)
                        {
                            Response.Redirect(this.ResolveUrl("~/Quiosco/Principal/Default.aspx?id=" +
                                Request.QueryString["id"]), false);
                        }
                    }                    
                }                
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns null instead of throwing for a null string, one shorter than 22 characters or
        /// invalid base64. GuardarFirmacontrato stores that null as the signature or fingerprint
        /// value.
        /// </summary>
        public static byte[] Base64ToImage(String base64String)
        {
            try
            {
                // Convert Base64 String to byte[]
                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception)
            {

                return null;
            }
        }


        /// <summary>
        /// Returns an empty string when the entity is null or has no clientId. Otherwise it returns
        /// labelled HTML lines for the client and purchase data, followed by the contract body. The
        /// two amounts use the "C" format, so the currency symbol and separators follow the
        /// server's current culture.
        /// </summary>
        public static string GetCompleteContractin(eDataToDownloadContract dataEntity)
        {
            string contrato = string.Empty;
            string nombreTipoPago = string.Empty;
            bool cardtype = false;

            if (dataEntity != null && !string.IsNullOrEmpty(dataEntity.clientId))
            {
                // isCardType chooses only the label placed before cardType. True gives "Tipo de
                // Tarjeta:" and false gives "Forma(s) de Pago:".
                cardtype = dataEntity.isCardType;

                if (cardtype)
                    nombreTipoPago = "Tipo de Tarjeta:";
                else
                    nombreTipoPago = "Forma(s) de Pago:";

                contrato = "<center><b>CONTRATO</b></center> </br> " +
                           "Cliente: " + dataEntity.clientName + "</br> " +
                           "Cedula: " + dataEntity.clientId + "</br> " +
                           "Dirección: " + dataEntity.clientAddress + "</br> " +
                           "Teléfono: " + dataEntity.clientTelephone + "</br> " +
                           "Celular: " + dataEntity.clientCelular + "</br> " +
                           "Email: " + dataEntity.clientMail + "</br> " +
                           "Tipo de Plan: " + dataEntity.planType + "</br> " +
                           "Fecha de Compra: " + dataEntity.buyDate + "</br> " +
                           "Fecha de Inicio: " + dataEntity.startDate + "</br> " +
                           "Valor de Inscripción: " + dataEntity.inscriptionValue.ToString("C") + "</br> " +
                           "Valor del Plan: " + dataEntity.planValue.ToString("C") + " Sucursal: " + dataEntity.branchName + "</br>" +
                           nombreTipoPago + "  " + dataEntity.cardType + "</br></br>" +
                           dataEntity.contract;
            }

            return contrato;
        }

        /*FUNCION ENVIO DE CORREO CON CONTRATO*/
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio, string cdContrato, string TipoContrato)
        {
            // Stays false when IdentificacionUsuario is empty, and nothing is sent. It becomes
            // true once the send call returns without an exception.
            bool envioMail = false;

            try
            {
                if (IdentificacionUsuario != "")
                {
                    //Servicio de envio de correo:
                    EnvioMail envioDesdeGimnasio = new EnvioMail();
                    string textLinks = "";
                    string linkContrato = "";
                    
                    // Scheme, host and port of the current request plus the application path, so
                    // the emailed link points back at this same site.
                    string path = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;

                    string RutaFormularioContrato1 = path + "/Cliente/DescargaContratos/Contrato.aspx";
                    // The exact, case-sensitive text "Contrato por Plan" switches the link to
                    // ContratoPlan.aspx. That is the value GuardarFirmacontrato passes when no
                    // contract type record is found.
                    if(TipoContrato == "Contrato por Plan")
                    {
                        RutaFormularioContrato1 = path + "/Cliente/DescargaContratos/ContratoPlan.aspx";
                    }

                    // Query keys: id is the gym, cli the client identification, idC the inserted
                    // contract id and T the contract type with spaces turned into underscores. For
                    // example, "Contrato por Plan" becomes "Contrato_por_Plan".
                    linkContrato = "<a href='" + RutaFormularioContrato1 + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_") + "'>Descargar</a>";
                    string linkesContrato = RutaFormularioContrato1 + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_");

                    // Placeholders: ##NombreCliente## for the client name, ##LinkCont## for the
                    // HTML anchor, ##TipoContrato## for the contract type and ##Link## for the
                    // bare URL.
                    textLinks = @"<h4>Hola!</h4> ##NombreCliente## !
                                <br/> Puedes ##LinkCont## tu ##TipoContrato##,
                               <br/>El el siguiente link: 
                                 ##Link##   
                                <br/>Es recomendable comenzar la descarga con Google Chrome  
                               <br/>Puedes imprimirlo o guardarlo como .PDF
                               <br/>Por favor no responder este email, es informativo.";

                    // Each placeholder is replaced in its exact, lowercase and uppercase
                    // spellings. Only the exact spelling of ##NombreCliente## receives the
                    // untrimmed name.
                    textLinks = textLinks.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(),
                                              nombre.Trim());
                    
                    textLinks = textLinks.Replace("##TipoContrato##", TipoContrato.Trim()).Replace("##TipoContrato##".ToLower(), TipoContrato.Trim()).Replace("##TipoContrato##".ToUpper(),
                                              TipoContrato.Trim());

                    textLinks = textLinks.Replace("##LinkCont##", linkContrato.Trim()).Replace("##LinkCont##".ToLower(), linkContrato.Trim()).Replace("##LinkCont##".ToUpper(), 
                                              linkContrato.Trim());

                    textLinks = textLinks.Replace("##Link##", linkesContrato.Trim()).Replace("##Link##".ToLower(), linkesContrato.Trim()).Replace("##Link##".ToUpper(),
                                              linkesContrato.Trim());


                    // With no gym record or no name, the subject starts with an empty name and
                    // reads " - ¡Descarga tu contrato!".
                    string nombreGimnasio = "";
                    GimnasioBll objGym = new GimnasioBll();
                    gim_gimnasio gim = objGym.GetGymById(cdgimnasio);
                    if (gim != null)
                        if (gim.gim_nombre_gimnasio != null)
                            nombreGimnasio = gim.gim_nombre_gimnasio.Trim();
                            
                    envioDesdeGimnasio.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, nombreGimnasio + " - ¡Descarga tu contrato!", textLinks);

                    envioMail = true;

                }
                return envioMail;
            }
            catch (Exception)
            {
                // Any failure while building or sending the mail is reported only as false, so the
                // caller carries on.
                return false;
            }
        }
        //Consulta de contratos por plan
        [WebMethod]
        public static List<DatoContrato> ConsultarContratosPlan(int cdgimnasio, int IdSucursal, int codplan, string identificacion)
        {
            try
            {
                // Looks up the plan-based contract data first. The pre-invoice data is used only
                // when the plan lookup gives null.
                PlanesUsuarioBll objPlan = new PlanesUsuarioBll(cdgimnasio);
                List<DatoContrato> listaPlan = new List<DatoContrato>();
                eDataToDownloadContract d = new eDataToDownloadContract();
                eDataToDownloadContract e = new eDataToDownloadContract();
                
                d = objPlan.GetDataContract(cdgimnasio, IdSucursal, codplan, identificacion);
                PreInvoiceBLL objPreInvoice = new PreInvoiceBLL(cdgimnasio);
                PreInvoice p = new PreInvoice();
                // The pre-invoice is found from the gym and the identification alone. Its branch
                // and id then select the contract data.
                p = objPreInvoice.GetPreInvoice(cdgimnasio, identificacion);
                if (p != null)
                {
                    // When no pre-invoice exists, e keeps the empty instance created above rather
                    // than null. If d is also null, the else-if branch still runs and
                    // GetCompleteContractin returns an empty string because clientId is empty.
                    e = objPreInvoice.GetDataContract(cdgimnasio, p.branchId, p.preInvoiceId, identificacion);
                }
                LogEmailSendingHelper logEmailSendingHelper = new LogEmailSendingHelper();
                DatoContrato datoObj = new DatoContrato();

                string ubicacion = "";
                // cont_firma_responsable is always returned as an empty string.
                datoObj.cont_firma_responsable = ubicacion;

                if (d != null)
                {
                    // Line breaks in the contract text become </br> so the browser shows them
                    // inside the HTML.
                    datoObj.cont_texto = GetCompleteContractin(d).Replace("\n", "</br>").Replace("\n", "</br>");
                }
                else if (e != null)
                {
                    datoObj.cont_texto = GetCompleteContractin(e).Replace("\n", "</br>").Replace("\n", "</br>");
                }

                // The list always holds exactly one element, even when the contract text stayed
                // unset.
                listaPlan.Add(datoObj);
                return listaPlan;
            }
            catch (Exception ex)
            {
                // Wraps the failure in a new Exception that carries only the original message.
                throw new Exception("Error: " + ex.Message);
            }
        }

        public static string GetPaymentMethod(int invoiceId, int branchId, int dianId, int gymId, AbstractEntityDataContext db)
        {
            // Returns a comma-separated list of payment form descriptions for one invoice, or
            // "Cortesía/Abonado" when dianId is 0.
            string nombreMetodoPago = string.Empty;

            List<string> MetodosPago = new List<string>();

            // ToString on an int is never null or empty, so this condition holds for any arguments
            // and the query always runs.
            if (!string.IsNullOrEmpty(invoiceId.ToString()) && !string.IsNullOrEmpty(branchId.ToString()) &&
                !string.IsNullOrEmpty(dianId.ToString()) && !string.IsNullOrEmpty(gymId.ToString()))
            {
                // Joins the invoice's detail rows to the payment forms on the payment code. Both
                // sides are filtered by the same gym, and the invoice is identified by number,
                // branch and dianId together.
                MetodosPago = (from id in db.gim_detalle_factura
                               join pm in db.gim_formas_pago
                               on id.det_codigo_pago equals pm.pag_codigo
                               where id.det_factura == invoiceId
                               && id.det_sucursal == branchId
                               && id.det_fkdia_codigo == dianId
                               && id.cdgimnasio == gymId && pm.cdgimnasio == gymId
                               select pm.pag_descrip).ToList();
            }

            if (MetodosPago != null && MetodosPago.Count > 0)
            {
                // Blank descriptions are skipped, and the rest are trimmed and joined in query
                // order, duplicates included. For example, "Efectivo " then "Tarjeta" gives
                // "Efectivo, Tarjeta".
                foreach (string pmDescrip in MetodosPago)
                {
                    if (!string.IsNullOrEmpty(pmDescrip.Trim()))
                    {
                        if (string.IsNullOrEmpty(nombreMetodoPago))
                            nombreMetodoPago = pmDescrip.Trim();
                        else
                            nombreMetodoPago = nombreMetodoPago + ", " + pmDescrip.Trim();
                    }
                }
            }

            // dianId 0 overrides any payment forms found. For example, invoice 15 with dianId 0
            // returns "Cortesía/Abonado" even if it has rows.
            return (dianId == 0) ? "Cortesía/Abonado" : nombreMetodoPago;
        }
        //Guardar firma de contrato
        [WebMethod]
        public static bool GuardarFirmacontrato(gimdetalle_contrato jsonClase, string tipofirma)
        {
            // Errors reach the browser as exceptions. The method returns true only after every
            // entry has been inserted and its email attempted.
            if (jsonClase == null)
                throw new Exception("No se encontraron datos para guardar");

            ContratoFirmaBll contratoBl = new ContratoFirmaBll();
            DataTable prefirma = new DataTable("tblResultado");
            // Asks the stored procedure which of the client's plans still need a signature. Each
            // returned row must carry plusu_sucursal, plusu_fkdia_codigo, plusu_numero_fact and
            // Tipo_plan.
            prefirma = contratoBl.ConsultaSp("VALIDARREQUIEREFIRMA", jsonClase.dtcont_doc_cliente.ToString(), 4, jsonClase.cdgimnasio);

            List<eDataToSignContract> listOfDataToSign = new List<eDataToSignContract>();
            PreInvoiceBLL bllPre = new PreInvoiceBLL(jsonClase.cdgimnasio);
            PreInvoice cntPre = new PreInvoice();

            bool esPre = false;

            // With no rows, falls back to the client's pre-invoice. It becomes a single entry with
            // dianId 0 and planType 2, and esPre makes every insert go to the pre-invoice table.
            if (prefirma == null || !(prefirma.Rows.Count > 0))
            {
                cntPre = bllPre.GetPreInvoice(jsonClase.cdgimnasio, jsonClase.dtcont_doc_cliente.ToString());
                if (cntPre != null)
                {
                    esPre = true;
                    var signData = new eDataToSignContract()
                    {
                        branchPlan = cntPre.branchId,
                        dianId = 0,
                        invoiceId = cntPre.preInvoiceId,
                        planType = 2
                    };

                    listOfDataToSign.Add(signData);
                }
            }
            else
            {
                // Each column is converted through its text form. A DBNull value gives an empty
                // string, which throws a FormatException and aborts the whole save before any
                // insert.
                foreach (DataRow row in prefirma.Rows)
                {
                    var signData = new eDataToSignContract()
                    {
                        branchPlan = Convert.ToInt32(row["plusu_sucursal"].ToString()),
                        dianId = Convert.ToInt32(row["plusu_fkdia_codigo"].ToString()),
                        invoiceId = Convert.ToInt32(row["plusu_numero_fact"].ToString()),
                        planType = Convert.ToInt32(row["Tipo_plan"].ToString())
                    };

                    listOfDataToSign.Add(signData);
                }
            }

            // No rows and no pre-invoice means nothing to sign, which is reported as an exception.
            if (listOfDataToSign != null && listOfDataToSign.Count > 0)
            {
                foreach (var itm in listOfDataToSign)
                {
                    gim_detalle_contrato obj = new gim_detalle_contrato();

                    #region//responsable cliente
                    //responsable cliente
                    obj.cdgimnasio = jsonClase.cdgimnasio;

                    // Checked inside the loop, so an empty signature fails on the first entry
                    // before any row is inserted. A null value does not fail here but is stored as
                    // null, because Base64ToImage returns null.
                    if (jsonClase.dtcont_firma_cliente == "")
                    {
                        throw new Exception("Recuerda firmar el contrato");
                    }
                    // Case-sensitive: only "H" stores the image as the fingerprint, and any other
                    // value stores it as the signature.
                    if (tipofirma == "H")
                    {
                        obj.dtcont_huella_cliente = Base64ToImage(jsonClase.dtcont_firma_cliente); //imagen o huella disculpe
                    }
                    else
                    {
                        obj.dtcont_firma_cliente = Base64ToImage(jsonClase.dtcont_firma_cliente); //imagen o huella disculpe
                    }

                    obj.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                    obj.bits_replica = jsonClase.bits_replica;
                    obj.bool_modificado_replica = jsonClase.bool_modificado_replica;

                    obj.dtcont_doc_cliente = jsonClase.dtcont_doc_cliente;
                    // Uses the server's local time as the signing moment.
                    obj.dtcont_fecha_firma = DateTime.Now;

                    ClientesBll objCliB = new ClientesBll(jsonClase.cdgimnasio);
                    gim_clientes objCli = new gim_clientes();
                    // The client record is fetched again on every pass, and it decides both the
                    // guardian flag and whether an email is sent.
                    objCli = objCliB.GetClienteByIdentificacion(jsonClase.dtcont_doc_cliente.ToString(), jsonClase.cdgimnasio);
                    if (objCli != null)
                    {
                        if (objCli.cli_acudiente != null)
                        {
                            // When the client record has a guardian value, that value decides the
                            // flag: non-blank means true. The payload's flag is used only when the
                            // record or its guardian field is null.
                            obj.dtcont_firmado_acudiente = (objCli.cli_acudiente.ToString().Trim() != "") ? true : false;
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
                    #endregion

                    // Fixed at 4, so the fallback contract type below is always "Contrato por
                    // Plan" and the log condition depends only on whether the email was sent.
                    int tipoContrato = 4;
                    ContratoBll objCntBll = new ContratoBll(jsonClase.cdgimnasio);
                    // objCnt is never loaded, so the contract type lookup uses the default value
                    // of its int_fkTipoContrato field.
                    gim_contrato objCnt = new gim_contrato();

                    PlanesUsuarioBll ObJbll = new PlanesUsuarioBll(jsonClase.cdgimnasio);
                    gim_planes_usuario objPlanU = new gim_planes_usuario();

                    // The plan is looked up by the plan number sent in the payload, not by the
                    // invoice of the current entry.
                    objPlanU = ObJbll.PlanUsuarioNumIdent(jsonClase.dtcont_numero_plan, jsonClase.cdgimnasio, jsonClase.dtcont_doc_cliente.ToString());
                    obj.dtcont_FKcontrato = 4;
                    obj.dtcont_txtContrato = jsonClase.dtcont_txtContrato;

                    // Plan data overrides the entry only when this is not a pre-invoice and the
                    // plan's invoice and branch match the entry. For example, an entry for invoice
                    // 120 at branch 3 with a plan at 120/3 takes the plan's values, while an entry
                    // for invoice 121 keeps its own.
                    if (!esPre && objPlanU != null
                        && Convert.ToInt32(objPlanU.plusu_numero_fact) == itm.invoiceId
                        && Convert.ToInt32(objPlanU.plusu_sucursal) == itm.branchPlan)
                    {
                        obj.dtcont_fkdia_codigo = Convert.ToInt32(objPlanU.plusu_fkdia_codigo);
                        obj.dtcont_modificado = 1;
                        obj.dtcont_numero_plan = Convert.ToInt32(objPlanU.plusu_numero_fact);
                        obj.dtcont_sucursal_plan = Convert.ToInt32(objPlanU.plusu_sucursal);
                        obj.dtcont_tipo_plan = 2;
                    }
                    else
                    {
                        obj.dtcont_fkdia_codigo = itm.dianId;
                        obj.dtcont_modificado = 1;
                        obj.dtcont_numero_plan = itm.invoiceId;
                        obj.dtcont_sucursal_plan = itm.branchPlan;
                        obj.dtcont_tipo_plan = itm.planType;
                    }

                    if (obj != null)
                    {
                        int result = 0;

                        // Pre-invoice signatures go to a separate table in state "Pendiente"
                        // linked by preInvoiceId. Plan signatures are inserted through
                        // ContratoFirmaBll. In both cases result becomes the contract id placed in
                        // the email link.
                        if (esPre)
                        {
                            ContractDetail_PreInvoiceBLL objHuellas = new ContractDetail_PreInvoiceBLL(jsonClase.cdgimnasio);
                            ContractDetail_PreInvoice objCont = new ContractDetail_PreInvoice();

                            objCont = new ContractDetail_PreInvoice()
                            {
                                cdgimnasio = obj.cdgimnasio,
                                contractDetailState = "Pendiente",
                                dtcont_doc_cliente = obj.dtcont_doc_cliente,
                                dtcont_fecha_firma = DateTime.Now,
                                dtcont_firmado_acudiente = obj.dtcont_firmado_acudiente,
                                dtcont_firma_cliente = obj.dtcont_firma_cliente,
                                dtcont_FKcontrato = obj.dtcont_FKcontrato,
                                dtcont_fkdia_codigo = obj.dtcont_fkdia_codigo,
                                dtcont_huella_cliente = obj.dtcont_huella_cliente,
                                dtcont_numcontrato = obj.dtcont_numcontrato,
                                dtcont_numero_plan = obj.dtcont_numero_plan,
                                dtcont_sucursal_plan = obj.dtcont_sucursal_plan,
                                dtcont_tipo_plan = obj.dtcont_tipo_plan,
                                dtcont_txtContrato = obj.dtcont_txtContrato,
                                preInvoiceId = itm.invoiceId
                            };

                            result = objHuellas.Insert(objCont);
                        }
                        else
                        {
                            result = contratoBl.InsertarContratoDetalle(obj);
                        }


                        // An email is attempted only for a found client whose mail is not null. A
                        // blank address still reaches EnvioCorreo, which reports failure as false.
                        if (objCli != null)
                        {
                            if (objCli.cli_mail != null)
                            {
                                // String concatenation turns null name parts into empty text, so a
                                // missing second surname leaves a trailing space.
                                string nombre = objCli.cli_nombres + " " + objCli.cli_primer_apellido + " " + objCli.cli_segundo_apellido;

                                gim_tipo_contrato objTContrato = new gim_tipo_contrato();
                                objTContrato = objCntBll.getTipoContratosCod(jsonClase.cdgimnasio, Convert.ToInt32(objCnt.int_fkTipoContrato));
                                string TipoContrato = "";
                                if (objTContrato != null)
                                {
                                    TipoContrato = objTContrato.gim_descripcion.ToString();
                                }
                                else
                                {
                                    TipoContrato = (tipoContrato.ToString() == "4") ? "Contrato por Plan" : "";
                                }
                                LogEmailSendingHelper logEmailSendingHelper = new LogEmailSendingHelper();
                                // Runs once per signed entry, so a client with two plans to sign
                                // receives two emails with different contract ids.
                                bool envioCorreo = EnvioCorreo(jsonClase.dtcont_doc_cliente.ToString(), nombre, objCli.cli_mail.Trim(), jsonClase.cdgimnasio, result.ToString(), TipoContrato);

                                if (tipoContrato == 4 && envioCorreo == true)
                                {
                                    // The send is logged only when the plan record was found. The
                                    // log uses the branch from the payload together with the
                                    // invoice and plan code from that record.
                                    if (objPlanU != null)
                                        logEmailSendingHelper.InsertLogEmailSending(jsonClase.cdgimnasio, jsonClase.dtcont_sucursal_plan,
                                        objPlanU.plusu_numero_fact, jsonClase.dtcont_doc_cliente.ToString(), nombre, objPlanU.plusu_codigo_plan.Value, objCli.cli_mail.Trim());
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
            return true;
        }

        //validar existencia de huella del cliente

        [WebMethod]
        public static bool ValidarExistenciaHuellaCliente(int cdgimnasio, string identificacion, string huella)
        {
            // A huella that is not valid base64 throws a FormatException to the caller before any
            // lookup.
            byte[] huellaCliente = Convert.FromBase64String(huella);
            SupremaBll objSuprema = new SupremaBll();
            bool huellaExiste = false;
            List<eHuellas> huellasDigitales = new List<eHuellas>();
            // A null result and an empty list both end with false.
            huellasDigitales = objSuprema.ObtenerHuellasCliente(cdgimnasio, identificacion.Trim());
            if (huellasDigitales == null)
                return false;

            List<byte[]> huellasBytes = new List<byte[]>();

            foreach (var item in huellasDigitales)
            {
                // Compares the capture with each stored template in turn and returns true on the
                // first match. If none matches, the method returns false.
                if (objSuprema.validarHuellaCliente(huellaCliente, Convert.FromBase64String(item.byteHuella)))
                {
                    return true;
                }
                else
                {
                    huellaExiste = false;
                }
            }

            return huellaExiste;
        }

        [WebMethod]
        public static eConfiguration getConfigurationServer(int cdgimnasio, int branchId)
        {
            // Thin web-callable wrapper, so the browser receives the same filtered configuration
            // as getConfiguration.
            return getConfiguration(cdgimnasio, branchId);
        }

        private static eConfiguration getConfiguration(int cdgimnasio, int branchId)
        {
            ConfiguracionBll config = new ConfiguracionBll(cdgimnasio);
            eConfiguration configGim = config.getConfiguration(cdgimnasio);
            // Keeps only tablet settings for the requested branch with formId 2. The loaded
            // configuration object is modified in place before it is returned.
            List<eTabletConfiguration> tabletConfigurations = configGim.tabletConfigurations.Where(x => x.branchId == branchId && x.formId == 2).ToList();
            configGim.tabletConfigurations = tabletConfigurations;
            return configGim;
        }
    }
}
