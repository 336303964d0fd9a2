/*
 * Serves a kiosk page where a client reviews, signs and receives contracts, through static page
 * methods called from script. GetContractsToSign merges each active configured contract type with
 * client, gym and plan data into a filled contract text; type 4 texts are assembled by
 * GetCompleteContractin from invoice or pre-invoice data. GuardarFirmacontrato takes the signed
 * items back and decodes their images with Base64ToImage. It stores one detail row for each plan
 * or pre-invoice that needs the signature, collects report items, and mails them all in one send
 * at the end. No state is shared between calls: each method gets the gym id and builds its own BLL
 * objects.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Net.Mime;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Quiosco.Principal
{
    public partial class SignContracts : Page
    {
        /// <summary>
        /// Nothing runs on load; all work is done by the static [WebMethod] members the page's
        /// script calls directly.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

       

        /// <summary>
        /// Builds one entry per active configured contract type, each with client contact data and
        /// a contract text whose placeholders are already filled. An empty list is returned when
        /// there is no configuration, no contract type or no client with that identification. The
        /// invoiceId and preInvoiceId flags choose which document the texts are tied to. Every
        /// entry in one call shares that choice.
        /// </summary>
        [WebMethod]
        public static List<eContractsToSigning> GetContractsToSign(int gymId, int branchId, int invoiceId, string clientId, bool hasPreInvoice, int preInvoiceId)
        {
            var result = new List<eContractsToSigning>();
            var configurationBll = new global::NorriVo.Core.BLL.Configuration_Contracts_QuioscoBLL(gymId);
            var configurated = new List<Configuration_Contracts_Quiosco>();
            var signContractBll = new ContratoBll(gymId);
            var signContract = new gim_contrato();
            var contractTypes = new List<gim_tipo_contrato>();
            var client = new gim_clientes();
            var clientBll = new ClientesBll(gymId);

            contractTypes = signContractBll.getTipoContratos(gymId);
            configurated = configurationBll.GetConfigurationContracts(gymId);
            client = clientBll.GetClienteByIdentificacion(clientId, gymId);

            // Starts false, so any case that neither branch below matches also uses preInvoiceId.
            // For example, hasPreInvoice false with invoiceId 0 ends up using preInvoiceId.
            bool is_invoice = false;

            // All three lookups must succeed before any entry is built; otherwise the empty list
            // falls through to the return.
            if (configurated != null && configurated.Count > 0 && contractTypes != null && contractTypes.Count > 0 && client != null)
            {
                #region Obtener que factura o prefactura precargar
                // Example: hasPreInvoice false with invoiceId 120 gives is_invoice true and
                // entries tied to invoice 120. hasPreInvoice true with preInvoiceId 35 gives false
                // and entries tied to pre-invoice 35.
                if (!hasPreInvoice && invoiceId > 0)
                {
                    is_invoice = true;
                }
                else if (hasPreInvoice && preInvoiceId > 0)
                {
                    is_invoice = false;
                }
                #endregion

                #region Contratos Configurados
                foreach (var item in configurated)
                {
                    // Inactive configuration rows are skipped, so they never reach the client.
                    if (item.configurationContractsState)
                    {
                        #region Datos del Cliente
                        // The title comes from the matching contract type; when no type has this
                        // code, the title stays empty but the entry is still built.
                        var typeFind = contractTypes.Find(ct => ct.gim_codigo_contrato == item.contractTypeId);
                        string contractDesc = string.Empty;
                        if (typeFind != null)
                        {
                            contractDesc = typeFind.gim_descripcion;
                        }
                        // Null name parts become empty strings but both separating spaces stay, so
                        // names "Ana", null and "Ruiz" give "Ana  Ruiz".
                        var eContract = new eContractsToSigning
                        {
                            id = item.contractTypeId,
                            title = contractDesc,
                            clientId = clientId,
                            clientName = (client.cli_nombres == null ? "" : client.cli_nombres) + " " + (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido),
                            address = client.cli_direccio ?? string.Empty,
                            phone = client.cli_telefono ?? string.Empty,
                            cellPhone = client.cli_celular ?? string.Empty,
                            email = client.cli_mail ?? string.Empty,
                            hasPreInvoice = hasPreInvoice
                        };


                        // eContract.invoiceId carries either an invoice number or a pre-invoice
                        // id; hasPreInvoice on the entry tells the two apart.
                        if (is_invoice)
                        {
                            eContract.invoiceId = invoiceId;
                        }
                        else
                        {
                            eContract.invoiceId = preInvoiceId;
                        }
                        #endregion

                        #region Obtener Datos

                        int branch_Id = 0;

                        #region Datos a imprimir en contrato
                        // The request branch is used here; for pre-invoices branch_Id is replaced
                        // later, after the plan lookup below has already used the request branch.
                        branch_Id = branchId;
                        var cityBll = new CiudadesBll();
                        gim_ciudades city = new gim_ciudades();
                        var branch = new SucursalesBll();
                        gim_sucursales branchData = new gim_sucursales();
                        var planUserBll = new PlanesUsuarioBll();
                        var clientBllData = new ClientesBll(gymId);
                        var clientDataToValidate = new gim_clientes();
                        // The client is read again for the placeholder values; the guard above has
                        // already confirmed that this identification exists.
                        clientDataToValidate = clientBllData.GetClienteByIdentificacion(clientId, gymId);
                        var gymBll = new GimnasioBll(gymId);
                        var gimData = new gim_gimnasio();
                        gimData = gymBll.GetGymById(gymId);
                        var cityName = "";
                        var branchName = "";
                        // The city is looked up only for a non-zero id; otherwise cityName stays
                        // empty and <<CiudadCliente>> is replaced by nothing.
                        if (clientDataToValidate.cli_intCiudad != null && clientDataToValidate.cli_intCiudad != 0)
                        {
                            city = cityBll.GetCiudad((clientDataToValidate.cli_intCiudad ?? 0), gymId);
                            if (city != null)
                            {
                                cityName = city.ciu_nombre;
                            }
                        }
                        // Same rule for the branch: without a branch id, or with an unknown one,
                        // <<NombreSucursal>> becomes empty.
                        if (clientDataToValidate.cli_sucursal != null && clientDataToValidate.cli_sucursal != 0)
                        {
                            branchData = branch.GetSucursalById((clientDataToValidate.cli_sucursal ?? 0), gymId);
                            if (branchData != null)
                            {
                                branchName = branchData.suc_strNombre;
                            }
                        }
                        // Looks up the client's plan by the document chosen above. When it is
                        // null, the plan placeholders below are replaced with null, which
                        // String.Replace treats as removing the token.
                        var planClient = planUserBll.GetPlanClienteParaContratoPorCodPlan(clientDataToValidate.cli_identifi, gymId, branch_Id, eContract.invoiceId);
                        #endregion

                        #region Obtener contrato
                        // Type 4 is not read from a stored template. Its text is assembled from
                        // the sale data of the invoice or pre-invoice and then passed through the
                        // same placeholder pass as the other types.
                        if (item.contractTypeId == 4)
                        {
                            var contractPlan = new eDataToDownloadContract();
                            if (is_invoice)
                            {
                                var planUserBllIns = new PlanesUsuarioBll(gymId);

                                // For invoices, the request branch and invoice number locate the
                                // contract data.
                                contractPlan = planUserBllIns.GetDataContract(gymId, branchId, invoiceId, clientId);
                            }
                            else
                            {
                                // For pre-invoices, the branch is taken from the pre-invoice
                                // record, not from the request.
                                var preInvoiceBll = new global::NorriVo.Core.BLL.PreInvoiceBLL(gymId);
                                PreInvoice preInvoice = new PreInvoice();
                                preInvoice = preInvoiceBll.GetPreInvoice(preInvoiceId);
                                contractPlan = preInvoiceBll.GetDataContract(gymId, preInvoice.branchId, preInvoiceId, clientId);
                                branch_Id = preInvoice.branchId;
                            }

                            // When no data is found, the text stays null; the pass below turns it
                            // into an empty string, so the entry is still returned with a blank
                            // contract.
                            if (contractPlan != null)
                            {
                                eContract.planType = contractPlan.planType;
                                eContract.buyDate = contractPlan.buyDate;
                                eContract.startDate = contractPlan.startDate;
                                eContract.inscriptionValue = contractPlan.inscriptionValue;
                                eContract.planValue = contractPlan.planValue;
                                eContract.branchName = contractPlan.branchName;
                                eContract.paymentMethod = string.Empty;
                                // The entry's plan fields are copied for the script, and the full
                                // text comes from GetCompleteContractin with header lines ahead of
                                // the body.
                                eContract.contractText = GetCompleteContractin(contractPlan);
                            }
                        }
                        else
                        {
                            // Other types use the gym's stored template for that type. This first
                            // pass fills the client name, identification and date, and blanks the
                            // employee fields.
                            signContract = signContractBll.ContratoTipo(gymId, item.contractTypeId);
                            if (signContract != null)
                            {
                                // Only unescaped tokens match here. A template whose brackets are
                                // stored HTML-escaped keeps its tokens until the next pass decodes
                                // them.
                                eContract.contractText = signContract.cont_texto.Replace("<<NombreCliente>>", eContract.clientName).Replace("<<IdentificacionCliente>>", clientId).Replace("<<NombreEmpleado>>", string.Empty).Replace("<<IdentificacionEmpleado>>", string.Empty).Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString());
                            }
                        }

                        // Second pass over every text. It turns the escaped "&lt;&lt;" and
                        // "&gt;&gt;" back into << and >>, so escaped tokens can match. It then
                        // fills the employee tokens with the gym name and NIT, the plan dates as
                        // dd/MM/yyyy, and the cost with default number formatting. Employee tokens
                        // already blanked by the first pass stay blank, so only type 4 texts and
                        // escaped tokens get the gym values.
                        eContract.contractText = (eContract.contractText ?? string.Empty).Replace("&lt;&lt;", "<<").Replace("&gt;&gt;", ">>").Replace("<<NombreCliente>>", clientDataToValidate.cli_nombres + " " + clientDataToValidate.cli_primer_apellido + " " + clientDataToValidate.cli_segundo_apellido).Replace("<<IdentificacionCliente>>", clientId).Replace("<<NombreEmpleado>>", gimData.gim_nombre_gimnasio).Replace("<<IdentificacionEmpleado>>", gimData.gim_nit).Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString()).Replace("<<DireccionCliente>>", clientDataToValidate.cli_direccio).Replace("<<CelularCliente>>", clientDataToValidate.cli_celular).Replace("<<CiudadCliente>>", cityName).Replace("<<EmailCliente>>", clientDataToValidate.cli_mail).Replace("<<TipoPlan>>", planClient == null ? null : planClient.strTipoPlan).Replace("<<NombrePlan>>", planClient == null ? null : planClient.strNombrePlan).Replace("<<FechaCompraPlan>>", planClient == null ? null : planClient.dtmFechaCompraPlan.ToString("dd/MM/yyyy")).Replace("<<FechaInicioPlan>>", planClient == null ? null : planClient.dtmFechaInicioPlan.ToString("dd/MM/yyyy")).Replace("<<FechaVencimientoPlan>>", planClient == null ? null : planClient.dtmFechaVencimientoPlan.ToString("dd/MM/yyyy")).Replace("<<CostoPlan>>", planClient == null ? null : planClient.dblCostoPlan.ToString()).Replace("<<NombreSucursal>>", branchName);

                        #endregion

                        #endregion

                        // Every active configured type adds exactly one entry, whether or not text
                        // was found.
                        result.Add(eContract);
                    }
                }
                #endregion
            }
            return result;
        }

        /// <summary>
        /// Shape returned to the script by ConsultarContratosPlan; that method sets only cont_texto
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
        /// Returns a single-item list with the plan contract text. Invoice data found with codplan
        /// is preferred, and the client's pending pre-invoice is the fallback. If both lookups
        /// return null, the item's text stays null. Any failure is rethrown as a new exception
        /// whose message asks for the configuration parameters and appends the original message.
        /// </summary>
        [WebMethod]
        public static List<DatoContrato> ConsultarContratosPlan(int cdgimnasio, int IdSucursal, int codplan, string identificacion)
        {
            try
            {
                PlanesUsuarioBll oBLL = new PlanesUsuarioBll(cdgimnasio);

                List<DatoContrato> result = new List<DatoContrato>();
                var dataContract = new eDataToDownloadContract();
                var dataContractPlan = new eDataToDownloadContract();
                // codplan is passed where GetContractsToSign passes an invoice number, so it
                // locates the sale by that number.
                dataContract = oBLL.GetDataContract(cdgimnasio, IdSucursal, codplan, identificacion);
                PreInvoiceBLL preInvoiceBll = new PreInvoiceBLL(cdgimnasio);
                PreInvoice preInvoice = new PreInvoice();
                // This overload finds a pre-invoice by gym and client identification, not by id.
                preInvoice = preInvoiceBll.GetPreInvoice(cdgimnasio, identificacion);
                if (preInvoice != null)
                {
                    dataContractPlan = preInvoiceBll.GetDataContract(cdgimnasio, preInvoice.branchId, preInvoice.preInvoiceId, identificacion);
                }
                var obj = new DatoContrato();
                string responsable = "";
                obj.cont_firma_responsable = responsable;

                // Invoice data wins. GetCompleteContractin returns an empty string when clientId
                // is empty, so a non-null invoice result without a client yields empty text and
                // does not fall back to the pre-invoice.
                if (dataContract != null)
                {
                    // Newlines in the assembled text become HTML line breaks for display.
                    obj.cont_texto = GetCompleteContractin(dataContract).Replace("\n", "</br>").Replace("\n", "</br>");
                }
                else if (dataContractPlan != null)
                {
                    obj.cont_texto = GetCompleteContractin(dataContractPlan).Replace("\n", "</br>").Replace("\n", "</br>");
                }
                result.Add(obj);
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Recuerda agregar los parametros de configuración " + ex.Message);
            }
        }

        /// <summary>
        /// Builds an HTML header from client and sale fields, then appends the contract body.
        /// Returns an empty string when the entity is null or has no clientId. Values use the "C"
        /// format of the current culture. The payment label depends on isCardType: true prints
        /// "Tipo de Tarjeta:" and false prints "Forma(s) de Pago:", each followed by cardType.
        /// </summary>
        public static string GetCompleteContractin(eDataToDownloadContract dataEntity)
        {
            string contractCompleted = string.Empty;
            string typePayConcept = string.Empty;
            bool typePay = false;
            if (dataEntity != null && !(string.IsNullOrEmpty(dataEntity.clientId)))
            {
                typePay = dataEntity.isCardType;
                if (typePay)
                {
                    typePayConcept = "Tipo de Tarjeta:";
                }
                else
                {
                    typePayConcept = "Forma(s) de Pago:";
                }
                // No break precedes " Sucursal:", so the branch prints on the same line as the
                // plan value; the body follows two breaks later.
                contractCompleted = "<center><b>CONTRATO</b></center> </br> Cliente: " + dataEntity.clientName + "</br> Cedula: " + dataEntity.clientId + "</br> Dirección: " + dataEntity.clientAddress + "</br> Teléfono: " + dataEntity.clientTelephone + "</br> Celular: " + dataEntity.clientCelular + "</br> Email: " + dataEntity.clientMail + "</br> Tipo de Plan: " + dataEntity.planType + "</br> Fecha de Compra: " + dataEntity.buyDate + "</br> Fecha de Inicio: " + dataEntity.startDate + "</br> Valor de Inscripción: " + dataEntity.inscriptionValue.ToString("C") + "</br> Valor del Plan: " + dataEntity.planValue.ToString("C") + " Sucursal: " + dataEntity.branchName + "</br>" + typePayConcept + "  " + dataEntity.cardType + "</br></br>" + dataEntity.contract;
            }
            return contractCompleted;
        }

        /// <summary>
        /// Decodes the captured print, then compares it with each stored print of the client and
        /// returns true at the first match. Returns false when the stored list is null, empty or
        /// has no match. A candidate string that is not valid base64 throws FormatException before
        /// any lookup.
        /// </summary>
        [WebMethod]
        public static bool ValidarExistenciaHuellaCliente(int cdgimnasio, string identificacion, string huella)
        {
            byte[] firma64 = Convert.FromBase64String(huella);
            SupremaBll huellasBD = new SupremaBll();
            Boolean correcto = false;
            List<eHuellas> lsthuellas = new List<eHuellas>();

            // The identification is trimmed so padded input still finds the client's prints.
            lsthuellas = huellasBD.ObtenerHuellasCliente(cdgimnasio, identificacion.Trim());

            if (lsthuellas == null)
            {
                return false;
            }
            else
            {
                List<Byte[]> lstffinal = new List<byte[]>();

                // Stored prints are kept as base64 text and are decoded one by one for the
                // comparison.
                foreach (eHuellas element in lsthuellas)
                {
                    if (huellasBD.validarHuellaCliente(firma64, Convert.FromBase64String(element.byteHuella)) == true)
                    {
                        return true;
                    }
                    else
                    {
                        correcto = false;
                    }
                }
                return correcto;
            }
        }

        /// <summary>
        /// Script-facing entry point; all the work is in getConfiguration.
        /// </summary>
        [WebMethod]
        public static global::NorriVo.Core.Entidades.eConfiguration getConfigurationServer(int cdgimnasio, int branchId, bool hasPreInvoice, int preInvoiceId)
        {
            return getConfiguration(cdgimnasio, branchId, hasPreInvoice, preInvoiceId);
        }

        /// <summary>
        /// Loads the gym configuration and replaces its tablet list with only the entries for one
        /// branch and formId 2. The object is changed in place before it is returned. Without a
        /// pre-invoice the request branch is used; with one, the branch stored on that pre-invoice
        /// is used.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eConfiguration getConfiguration(int cdgimnasio, int branchId, bool hasPreInvoice, int preInvoiceId)
        {
            ConfiguracionBll configuration = new ConfiguracionBll(cdgimnasio);
            global::NorriVo.Core.Entidades.eConfiguration configurationGym = configuration.getConfiguration(cdgimnasio);
            List<global::NorriVo.Core.Entidades.eTabletConfiguration> tabletsBranch;
            if (!hasPreInvoice)
            {
                tabletsBranch = configurationGym.tabletConfigurations.Where(x => x.branchId == branchId && x.formId == 2).ToList();
            }
            else
            {
                #region Obtener sucursal de la prefactura
                PreInvoiceBLL preInvoiceBLL = new PreInvoiceBLL(cdgimnasio);
                PreInvoice preInvoice = new PreInvoice();
                // Looks up the pre-invoice by its id, so branchId from the request is ignored in
                // this path.
                preInvoice = preInvoiceBLL.GetPreInvoice(preInvoiceId);
                #endregion

                tabletsBranch = configurationGym.tabletConfigurations.Where(x => x.branchId == preInvoice.branchId && x.formId == 2).ToList();
            }
            configurationGym.tabletConfigurations = tabletsBranch;
            return configurationGym;
        }

        /// <summary>
        /// Saves the signatures for every item, then mails one report holding all of them. For each
        /// item, the plans that still need this contract signed are read first; with none, the
        /// client's pending pre-invoice is used; with neither, the call throws. One detail row is
        /// inserted per plan found. Rows saved for earlier items stay saved when a later item
        /// throws.
        /// </summary>
        [WebMethod]
        public static bool GuardarFirmacontrato(List<gimdetalle_contrato> contractList, string tipofirma)
        {
            // An empty or null list is rejected up front, so contractList[0] below always exists.
            if (contractList == null || contractList.Count <= 0) throw new Exception("No se encontraron contratos configurados y no se permite guardar.");

            var detalleBLL = new ContratoFirmaBll();
            DataTable tbl = new DataTable("tblResultado");
            // Overwritten by every item; the final report and send use the last item's gym.
            int cdgimnasio = 0;
            #region Informes
            List<eDataToFillContractReports> infContratos = new List<eDataToFillContractReports>();
            // The report header takes the first item's gym, which can differ from the gym used for
            // sending when items mix gyms.
            GimnasioBll gymBll = new GimnasioBll(contractList[0].cdgimnasio);
            gim_gimnasio gimData = new gim_gimnasio();
            gimData = gymBll.GetGymById(contractList[0].cdgimnasio);
            var converter = new global::NorriVo.Core.Helpers.ConvertText();
            string email_cliente = string.Empty;
            string identification_client = string.Empty;
            #endregion

            #region Datos para informe
            eCompanyDataToReport companyData = new eCompanyDataToReport()
            {
                EMPRESA = gimData.gim_nombre_gimnasio,
                FECHA = DateTime.Now.ToShortDateString(),
                HORA = DateTime.Now.ToShortTimeString(),
                NIT = gimData.gim_nit,
                TELEFONO = gimData.gim_telefono,
                DIRECCION = gimData.gim_direccion,
                LOGO = ""
            };
            // With no image address, LOGO stays an empty string.
            if (gimData.url_imagen != null)
            {
                companyData.LOGO = gimData.url_imagen;
            }
            #endregion

            foreach (var item in contractList)
            {
                cdgimnasio = item.cdgimnasio;
                #region Validar que contrato es
                DataTable Validar;
                // Each returned row is one plan that needs this contract signed. The document
                // number is a double, passed as its default string form.
                Validar = detalleBLL.ConsultaSp("VALIDARREQUIEREFIRMA", item.dtcont_doc_cliente.ToString(), item.dtcont_FKcontrato, item.cdgimnasio);
                List<eDataToSignContract> lstdataContract = new List<eDataToSignContract>();

                PreInvoiceBLL preInvoiceBLL = new PreInvoiceBLL(item.cdgimnasio);
                PreInvoice preInvoice = new PreInvoice();
                bool is_preInvoice = false;

                // Fallback when no plan needs the signature: a single target built from the
                // client's pre-invoice, with day code 0 and plan type 2. is_preInvoice routes the
                // insert to the pre-invoice table.
                if (Validar == null || Validar.Rows.Count <= 0)
                {
                    preInvoice = preInvoiceBLL.GetPreInvoice(item.cdgimnasio, item.dtcont_doc_cliente.ToString());
                    if (preInvoice != null)
                    {
                        is_preInvoice = true;
                        var dataContract = new eDataToSignContract
                        {
                            branchPlan = preInvoice.branchId,
                            dianId = 0,
                            invoiceId = preInvoice.preInvoiceId,
                            planType = 2
                        };
                        lstdataContract.Add(dataContract);
                    }
                }
                else
                {
                    // Every column goes through ToString and Convert.ToInt32, so a null column
                    // becomes "" and throws FormatException.
                    foreach (DataRow element in Validar.Rows)
                    {
                        var dataContract = new eDataToSignContract
                        {
                            branchPlan = Convert.ToInt32(element["plusu_sucursal"].ToString()),
                            dianId = Convert.ToInt32(element["plusu_fkdia_codigo"].ToString()),
                            invoiceId = Convert.ToInt32(element["plusu_numero_fact"].ToString()),
                            planType = Convert.ToInt32(element["Tipo_plan"].ToString())
                        };
                        lstdataContract.Add(dataContract);
                    }
                }
                if (lstdataContract != null && lstdataContract.Count > 0)
                {
                    #region Guardar Contrato
                    // One detail row and one report lookup per target. An item tied to three plans
                    // produces three rows with the same images.
                    foreach (var InvoiceBranch in lstdataContract)
                    {
                        gim_detalle_contrato x = new gim_detalle_contrato();
                        x.cdgimnasio = item.cdgimnasio;
                        // The signing mode decides which images are required. "H" requires
                        // dtcont_huella_cliente, "B" requires it and dtcont_firma_cliente, and "D"
                        // requires dtcont_firma_cliente. "V" also requires dtcont_firma_cliente
                        // and adds the guardian image when the item is flagged. Any other value
                        // stores no image. A missing required string throws, stopping the whole
                        // call.
                        switch (tipofirma)
                        {
                            case "H":
                                if (String.IsNullOrEmpty(item.dtcont_huella_cliente))
                                {
                                    throw new Exception("Recuerda firmar el contrato.");
                                }
                                else
                                {
                                    // Base64ToImage gives null for input it cannot decode, so a
                                    // non-empty but malformed string is stored as a null image
                                    // without an error.
                                    x.dtcont_huella_cliente = Base64ToImage(item.dtcont_huella_cliente);
                                }
                                break;
                            case "B":
                                if (String.IsNullOrEmpty(item.dtcont_huella_cliente) || String.IsNullOrEmpty(item.dtcont_firma_cliente))
                                {
                                    throw new Exception("Recuerda firmar el contrato.");
                                }
                                else
                                {
                                    x.dtcont_firma_cliente = Base64ToImage(item.dtcont_firma_cliente);
                                    x.dtcont_huella_cliente = Base64ToImage(item.dtcont_huella_cliente);
                                }
                                break;
                            case "D":
                                if (String.IsNullOrEmpty(item.dtcont_firma_cliente))
                                {
                                    throw new Exception("Recuerda firmar el contrato.");
                                }
                                else
                                {
                                    x.dtcont_firma_cliente = Base64ToImage(item.dtcont_firma_cliente);
                                }
                                break;
                            case "V":
                                if (String.IsNullOrEmpty(item.dtcont_firma_cliente))
                                {
                                    throw new Exception("Recuerda firmar el contrato.");
                                }
                                else
                                {
                                    // The item's own flag decides here whether the guardian image
                                    // is kept; the stored flag set further down can come from the
                                    // client record instead.
                                    if (item.dtcont_firmado_acudiente)
                                    {
                                        x.dtcont_firma_cliente = Base64ToImage(item.dtcont_firma_cliente);
                                        x.dtcont_firma_acudiente = Base64ToImage(item.dtcont_firma_acudiente);
                                    }
                                    else
                                    {
                                        x.dtcont_firma_cliente = Base64ToImage(item.dtcont_firma_cliente);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // Text, replication fields and client document are copied unchanged from
                        // the item; the signing time is the server clock.
                        x.dtcont_txtContrato = item.dtcont_txtContrato;
                        x.bits_replica = item.bits_replica;
                        x.bool_modificado_replica = item.bool_modificado_replica;
                        x.dtcont_doc_cliente = item.dtcont_doc_cliente;
                        x.dtcont_fecha_firma = System.DateTime.Now;

                        var clientBll = new global::NorriVo.Core.BLL.ClientesBll(item.cdgimnasio);
                        gim_clientes client = new gim_clientes();
                        // The client is re-read for every target. The last client found supplies
                        // the email and identification used by the single send at the end.
                        client = clientBll.GetClienteByIdentificacion(item.dtcont_doc_cliente.ToString(), item.cdgimnasio);
                        if (client != null)
                        {
                            email_cliente = client.cli_mail;
                            identification_client = client.cli_identifi;
                            // The client record overrides the item when cli_acudiente is not null.
                            // Blank text gives false and anything else gives true, so "  " stores
                            // false even when the item said true.
                            if (client.cli_acudiente != null)
                                x.dtcont_firmado_acudiente = client.cli_acudiente.ToString().Trim() == "" ? false : true;
                            else
                                x.dtcont_firmado_acudiente = item.dtcont_firmado_acudiente;
                        }
                        else
                        {
                            x.dtcont_firmado_acudiente = item.dtcont_firmado_acudiente;
                        }

                        int contrato_tipo = item.dtcont_FKcontrato;
                        ContratoBll contratoBll = new ContratoBll(item.cdgimnasio);
                        gim_contrato cont = new gim_contrato();
                        PlanesUsuarioBll planBLL = new PlanesUsuarioBll(item.cdgimnasio);
                        gim_planes_usuario plan = new gim_planes_usuario();
                        // Plan contracts tie the row to the client's plan found by
                        // item.dtcont_numero_plan. When this target came from plan rows and that
                        // plan exists, its day code, invoice number and branch are used, and the
                        // plan type is set to 2. Otherwise the target's own values are used.
                        if (contrato_tipo == 4)
                        {
                            plan = planBLL.PlanUsuarioNumIdent(item.dtcont_numero_plan, item.cdgimnasio, item.dtcont_doc_cliente.ToString());

                            x.dtcont_FKcontrato = item.dtcont_FKcontrato;
                            x.dtcont_txtContrato = item.dtcont_txtContrato;
                            if (is_preInvoice == false && plan != null)
                            {
                                x.dtcont_fkdia_codigo = Convert.ToInt32(plan.plusu_fkdia_codigo);
                                x.dtcont_modificado = 1;
                                x.dtcont_numero_plan = Convert.ToInt32(plan.plusu_numero_fact);
                                x.dtcont_sucursal_plan = Convert.ToInt32(plan.plusu_sucursal);
                                x.dtcont_tipo_plan = 2;
                            }
                            else
                            {
                                x.dtcont_fkdia_codigo = InvoiceBranch.dianId;
                                x.dtcont_modificado = 1;
                                x.dtcont_numero_plan = InvoiceBranch.invoiceId;
                                x.dtcont_sucursal_plan = InvoiceBranch.branchPlan;
                                x.dtcont_tipo_plan = InvoiceBranch.planType;
                            }
                        }
                        else
                        {
                            // Other contract types always take the target's values, keeping the
                            // plan type that the lookup or the pre-invoice fallback gave.
                            x.dtcont_FKcontrato = item.dtcont_FKcontrato;
                            x.dtcont_txtContrato = item.dtcont_txtContrato;
                            x.dtcont_fkdia_codigo = InvoiceBranch.dianId;
                            x.dtcont_modificado = 1;
                            x.dtcont_numero_plan = InvoiceBranch.invoiceId;
                            x.dtcont_sucursal_plan = InvoiceBranch.branchPlan;
                            x.dtcont_tipo_plan = InvoiceBranch.planType;
                        }

                        if (x != null)
                        {
                            int lastId = 0;
                            // Pre-invoice targets are stored as pending pre-invoice details linked
                            // by preInvoiceId. The others go to the regular detail table. lastId
                            // is the new row's id, used to read the row back for the report.
                            if (is_preInvoice)
                            {
                                var contrato_detalle_bll = new ContractDetail_PreInvoiceBLL(item.cdgimnasio);
                                ContractDetail_PreInvoice contractDetail_PreInvoice = new ContractDetail_PreInvoice
                                {
                                    cdgimnasio = x.cdgimnasio,
                                    contractDetailState = "Pendiente",
                                    dtcont_doc_cliente = x.dtcont_doc_cliente,
                                    dtcont_fecha_firma = System.DateTime.Now,
                                    dtcont_firmado_acudiente = x.dtcont_firmado_acudiente,
                                    dtcont_firma_cliente = x.dtcont_firma_cliente,
                                    dtcont_FKcontrato = x.dtcont_FKcontrato,
                                    dtcont_fkdia_codigo = x.dtcont_fkdia_codigo,
                                    dtcont_huella_cliente = x.dtcont_huella_cliente,
                                    dtcont_numcontrato = x.dtcont_numcontrato,
                                    dtcont_numero_plan = x.dtcont_numero_plan,
                                    dtcont_sucursal_plan = x.dtcont_sucursal_plan,
                                    dtcont_tipo_plan = x.dtcont_tipo_plan,
                                    dtcont_txtContrato = x.dtcont_txtContrato,
                                    preInvoiceId = InvoiceBranch.invoiceId
                                };
                                lastId = contrato_detalle_bll.Insert(contractDetail_PreInvoice);
                            }
                            else
                            {
                                lastId = detalleBLL.InsertarContratoDetalle(x);
                            }
                            #region Enviar Contratos
                            // The report item and the send log are built only when the client
                            // exists and has an email; otherwise the row is saved silently.
                            if (client != null)
                            {
                                if (client.cli_mail != null)
                                {
                                    string nomcliente = client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido;
                                    //Obtener el nombre del contrato
                                    gim_tipo_contrato tipocontrato = new gim_tipo_contrato();
                                    tipocontrato = contratoBll.getTipoContratosCod(item.cdgimnasio, Convert.ToInt32(cont.int_fkTipoContrato));
                                    string contratorDes = "";
                                    if (tipocontrato != null)
                                    {
                                        contratorDes = tipocontrato.gim_descripcion.ToString();
                                    }
                                    else
                                    {
                                        switch (contrato_tipo)
                                        {
                                            case 1:
                                                contratorDes = "Contrato General";
                                                break;
                                            case 2:
                                                contratorDes = "Contrato de Entrenamiento";
                                                break;
                                            case 3:
                                                contratorDes = "Contrato Consentimiento Informado";
                                                break;
                                            case 4:
                                                contratorDes = "Contrato por Plan";
                                                break;
                                            case 5:
                                                contratorDes = "Consentimiento de datos biométricos";
                                                break;
                                            case 6:
                                                contratorDes = "Reglamento de uso";
                                                break;
                                            default:
                                                contratorDes = string.Empty;
                                                break;
                                        }
                                    }

                                    var email = new global::NorriVo.Core.Helpers.LogEmailSendingHelper();

                                    #region Enviar Contratos

                                    ContratoBll contratoBllGym = new ContratoBll(cdgimnasio);
                                    // Reads report data for this client and the detail row just
                                    // inserted; the two zero arguments are passed unchanged.
                                    DataTable data = contratoBllGym.TablaDeInformesContratoIndividual(cdgimnasio, x.dtcont_doc_cliente.ToString(), 0, 0, lastId);
                                    gim_planes plans = new gim_planes();
                                    PlanesBll planesBll = new PlanesBll(item.cdgimnasio);
                                    // Plan contracts use the plan's own template, so the catalog
                                    // plan is loaded from the client plan's plan code.
                                    if (contrato_tipo == 4)
                                    {
                                        if (plan != null)
                                        {
                                            plans = planesBll.GetPlanByIdPlan(Convert.ToInt32(plan.plusu_codigo_plan), item.cdgimnasio);
                                        }
                                    }

                                    // The break at the end of the body means only the first row
                                    // feeds the report, even when the table holds several.
                                    foreach (DataRow elementData in data.Rows)
                                    {
                                        eDataToFillContractReports oItem = new eDataToFillContractReports();
                                        oItem.CONTRATO = elementData["CONTRATO"].ToString();
                                        // The signing date is parsed from its string form and
                                        // reprinted as a short date in the server culture.
                                        oItem.FECHA = Convert.ToDateTime(elementData["FECHA_FIRMA"].ToString()).ToShortDateString();
                                        oItem.ID = elementData["ID"].ToString();
                                        oItem.NOMBRE = elementData["NOMBRE"].ToString();
                                        oItem.NUMEROPLAN = elementData["NUMERO"].ToString();
                                        oItem.TIPOCONTRATO = elementData["tipo_contrato"].ToString();
                                        oItem.TIPOFIRMA = elementData["TIPO"].ToString();
                                        oItem.TIPOPLAN = elementData["TIPO_PLAN"].ToString();
                                        oItem.SUCURSAL = elementData["SUCURSAL"].ToString();
                                        // Other types fill the stored text from the report columns
                                        // and convert it to HTML. Plan contracts fill the plan
                                        // template with the same tokens and are not converted. In
                                        // both cases the employee tokens are blanked, unlike the
                                        // gym name and NIT used in GetContractsToSign.
                                        if (contrato_tipo != 4)
                                        {
                                            oItem.TEXTO_CONTRATO = converter.ConvertTextToHTML(elementData["TEXTO_CONTRATO"].ToString().Replace("&lt;&lt;", "<<").Replace("&gt;&gt;", ">>").Replace("<<NombreCliente>>", elementData["NOMBRE"].ToString()).Replace("<<IdentificacionCliente>>", x.dtcont_doc_cliente.ToString()).Replace("<<NombreEmpleado>>", string.Empty).Replace("<<IdentificacionEmpleado>>", string.Empty).Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString()).Replace("<<DireccionCliente>>", elementData["cli_direccio"].ToString()).Replace("<<CelularCliente>>", elementData["cli_celular"].ToString()).Replace("<<CiudadCliente>>", elementData["ciu_nombre"].ToString()).Replace("<<EmailCliente>>", elementData["correo"].ToString()).Replace("<<TipoPlan>>", elementData["tipoPlan"].ToString()).Replace("<<NombrePlan>>", elementData["nombrePlan"].ToString()).Replace("<<FechaCompraPlan>>", elementData["fechaCompraPlan"].ToString()).Replace("<<FechaInicioPlan>>", elementData["fechaInicioPlan"].ToString()).Replace("<<FechaVencimientoPlan>>", elementData["fechaVencimientoPlan"].ToString()).Replace("<<CostoPlan>>", elementData["costoPlan"].ToString()).Replace("<<NombreSucursal>>", elementData["suc_strNombre"].ToString()), false);
                                        }
                                        else
                                        {
                                            if (plans != null)
                                            {
                                                oItem.TEXTO_CONTRATO = plans.pla_PlantContrato.Replace("&lt;&lt;", "<<").Replace("&gt;&gt;", ">>").Replace("<<NombreCliente>>", elementData["NOMBRE"].ToString()).Replace("<<IdentificacionCliente>>", x.dtcont_doc_cliente.ToString()).Replace("<<NombreEmpleado>>", string.Empty).Replace("<<IdentificacionEmpleado>>", string.Empty).Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString()).Replace("<<DireccionCliente>>", elementData["cli_direccio"].ToString()).Replace("<<CelularCliente>>", elementData["cli_celular"].ToString()).Replace("<<CiudadCliente>>", elementData["ciu_nombre"].ToString()).Replace("<<EmailCliente>>", elementData["correo"].ToString()).Replace("<<TipoPlan>>", elementData["tipoPlan"].ToString()).Replace("<<NombrePlan>>", elementData["nombrePlan"].ToString()).Replace("<<FechaCompraPlan>>", elementData["fechaCompraPlan"].ToString()).Replace("<<FechaInicioPlan>>", elementData["fechaInicioPlan"].ToString()).Replace("<<FechaVencimientoPlan>>", elementData["fechaVencimientoPlan"].ToString()).Replace("<<CostoPlan>>", elementData["costoPlan"].ToString()).Replace("<<NombreSucursal>>", elementData["suc_strNombre"].ToString());
                                            }
                                        }
                                        oItem.contra = elementData["contra"].ToString();
                                        oItem.contractType = Convert.ToInt32(elementData["gim_codigo_contrato"].ToString());
                                        string FirmaCliente = "";
                                        string HuellaCliente = "";
                                        string FirmaResponsable = "";
                                        string FirmaAcudiente = "";
                                        gim_contrato ContratoGym = new gim_contrato();
                                        gim_detalle_contrato contratoDet = new gim_detalle_contrato();

                                        // Both records are read back so the report shows the
                                        // images exactly as stored, including the gym's
                                        // responsible-party signature.
                                        ContratoGym = contratoBllGym.ContratoGymToSend(cdgimnasio, contrato_tipo);
                                        contratoDet = contratoBllGym.ContratoDetalleGym(cdgimnasio, lastId);
                                        // Each stored image present becomes base64 text for the
                                        // report; missing images stay as empty strings.
                                        if (contratoDet.dtcont_firma_cliente != null)
                                        {
                                            byte[] bi = contratoDet.dtcont_firma_cliente.ToArray();
                                            FirmaCliente = Convert.ToBase64String(bi);
                                        }
                                        if (contratoDet.dtcont_firma_acudiente != null)
                                        {
                                            byte[] bi = contratoDet.dtcont_firma_acudiente.ToArray();
                                            FirmaAcudiente = Convert.ToBase64String(bi);
                                        }
                                        if (contratoDet.dtcont_huella_cliente != null)
                                        {
                                            byte[] bi = contratoDet.dtcont_huella_cliente.ToArray();
                                            HuellaCliente = Convert.ToBase64String(bi);
                                        }
                                        if (ContratoGym != null)
                                        {
                                            if (ContratoGym.cont_firma_responsable != null)
                                            {
                                                byte[] bi = ContratoGym.cont_firma_responsable.ToArray();
                                                FirmaResponsable = Convert.ToBase64String(bi);
                                            }
                                        }
                                        oItem.FIRMA_CLIENTE = FirmaCliente;
                                        oItem.Huella_Cliente = HuellaCliente;
                                        oItem.Title = elementData["Title"].ToString();
                                        oItem.cont_firma_responsable = FirmaResponsable;
                                        oItem.FIRMA_ACUDIENTE = FirmaAcudiente;
                                        infContratos.Add(oItem);
                                        break;
                                    }
                                    // A send log is written only for plan contracts whose client
                                    // plan was found, using the item's branch and the plan's
                                    // invoice and code.
                                    if (contrato_tipo == 4)
                                    {
                                        if (plan != null)
                                            email.InsertLogEmailSending(item.cdgimnasio, item.dtcont_sucursal_plan, plan.plusu_numero_fact, item.dtcont_doc_cliente.ToString(), nomcliente, plan.plusu_codigo_plan.Value, client.cli_mail.Trim());
                                    }

                                    #endregion
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            throw new Exception("No se pudo cargar los datos para guardar la firma.");
                        }
                    }
                    #endregion
                }
                else
                {
                    throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                }
                #endregion
            }
            // A single send covers every collected report item, addressed with the last gym,
            // client email and identification set in the loop; with no items nothing is sent.
            if (infContratos.Count > 0)
            {
                eDataGeneralContractsToSend dataInforme = new eDataGeneralContractsToSend()
                {
                    contractList = infContratos,
                    companyData = companyData
                };
                #region Enviar Mail
                converter.SendContracts(cdgimnasio, dataInforme, email_cliente, identification_client);
                #endregion
            }

            return true;
        }

        /// <summary>
        /// Drops the first 22 characters and decodes the rest as base64. Any failure returns null
        /// instead of throwing, so callers get null for null input, strings shorter than 22
        /// characters or invalid base64.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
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
        /// Sends the client an email with a download link for one contract and returns whether the
        /// send was attempted. An empty identification returns false without sending, and any
        /// exception also returns false.
        /// </summary>
        protected static Boolean EnvioCorreo(String IdentificacionUsuario, String nombre, String correo, int cdgimnasio, String cdContrato, String TipoContrato)
        {
            try
            {
                Boolean enviado = false;
                if (IdentificacionUsuario != "")
                {
                    global::NorriVo.Core.Helpers.EnvioMail oenvio = new global::NorriVo.Core.Helpers.EnvioMail();

                    String Mensaje = "";
                    String Linknombre = "";
                    // The link base is the current request's scheme, host and port plus the
                    // application path, so it only works inside a web request.
                    String Url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;

                    String Link = Url + "/Cliente/DescargaContratos/Contrato.aspx";

                    // Only the exact type name "Contrato por Plan" switches to the plan download
                    // page.
                    if (TipoContrato == "Contrato por Plan")
                    {
                        Link = Url + "/Cliente/DescargaContratos/ContratoPlan.aspx";
                    }

                    // Spaces in the type become underscores in the query, so "Contrato por Plan"
                    // is sent as "Contrato_por_Plan".
                    Linknombre = "<a href='" + Link + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_") + "'>Descargar</a>";
                    String Linksencillo = Link + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_");

                    Mensaje = "<h4>Hola!</h4> ##NombreCliente## !\r\n                                <br/> Puedes ##LinkCont## tu ##TipoContrato##,\r\n                               <br/>El el siguiente link: \r\n                                 ##Link##   \r\n                                <br/>Es recomendable comenzar la descarga con Google Chrome  \r\n                               <br/>Puedes imprimirlo o guardarlo como .PDF\r\n                               <br/>Por favor no responder este email, es informativo.";

                    // Each token is replaced in its exact, lower-case and upper-case forms. Since
                    // the template uses the exact form, the later two replacements only matter for
                    // other spellings.
                    Mensaje = Mensaje.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                    Mensaje = Mensaje.Replace("##TipoContrato##", TipoContrato.Trim()).Replace("##TipoContrato##".ToLower(), TipoContrato.Trim()).Replace("##TipoContrato##".ToUpper(), TipoContrato.Trim());
                    Mensaje = Mensaje.Replace("##LinkCont##", Linknombre.Trim()).Replace("##LinkCont##".ToLower(), Linknombre.Trim()).Replace("##LinkCont##".ToUpper(), Linknombre.Trim());
                    Mensaje = Mensaje.Replace("##Link##", Linksencillo.Trim()).Replace("##Link##".ToLower(), Linksencillo.Trim()).Replace("##Link##".ToUpper(), Linksencillo.Trim());
                    String NombreGim = "";
                    global::NorriVo.Core.BLL.GimnasioBll oBLL = new global::NorriVo.Core.BLL.GimnasioBll();
                    gim_gimnasio gim = oBLL.GetGymById(cdgimnasio);
                    // The subject begins with the gym name when one exists, else with an empty
                    // name before " - ".
                    if (gim != null)
                        if (gim.gim_nombre_gimnasio != null)
                            NombreGim = gim.gim_nombre_gimnasio.Trim();

                    oenvio.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, NombreGim + " - ¡Descarga tu contrato!", Mensaje);
                    enviado = true;
                }
                return enviado;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the client is younger than the configured age of majority and the
        /// configuration requires guardian signatures for minors; otherwise false.
        /// </summary>
        [WebMethod]
        public static bool ConsultarClientesAcudiente(String ID, String cdgimnasio)
        {

            global::NorriVo.Core.BLL.ConfiguracionBll Configbll = new global::NorriVo.Core.BLL.ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            global::NorriVo.Core.Entidades.eConfiguration Configuracion = Configbll.getConfiguration(Convert.ToInt32(cdgimnasio));

            global::NorriVo.Core.DAL.gim_clientes Cliente = new global::NorriVo.Core.DAL.gim_clientes();
            global::NorriVo.Core.BLL.ClientesBll ClienteBll = new global::NorriVo.Core.BLL.ClientesBll(Convert.ToInt32(cdgimnasio));
            Cliente = ClienteBll.GetClienteByIdentificacion(ID, Convert.ToInt32(cdgimnasio));
            // The age is computed from the client's birth date; the client must exist, since
            // Cliente is dereferenced without a check.
            DateTime num = Convert.ToDateTime(Cliente.cli_fecha_nacimien);
            // Subtracting the birth ticks from today's ticks gives a DateTime whose Year is one
            // more than the whole years elapsed. For example, 17 years and 3 months elapsed gives
            // Year 18 and age 17.
            int intEdad = (DateTime.Today.AddTicks(-num.Ticks)).Year - 1;

            if (intEdad < Configuracion.intAnosMayoriaEdad && Configuracion.bitfirmaContratosAcudienteMenor == true)
            {
                return true;
            }
            else
            {

                return false;
            }

        }

        /// <summary>
        /// Contract item as posted by the script. The image fields arrive as strings that
        /// Base64ToImage decodes after dropping a 22-character prefix, and the client document is a
        /// double that is turned into a string for lookups.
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
            public string dtcont_firma_acudiente { get; set; }
        }

        /// <summary>
        /// One plan or pre-invoice a signed contract is attached to: the invoice or pre-invoice
        /// number, plan type, branch and day code.
        /// </summary>
        public class eDataToSignContract
        {
            public int invoiceId { get; set; }
            public int planType { get; set; }
            public int branchPlan { get; set; }
            public int dianId { get; set; }
        }

        /// <summary>
        /// Contract entry sent to the script for signing. invoiceId holds an invoice or pre-invoice
        /// number depending on hasPreInvoice. The plan and value fields are filled only for type 4
        /// contracts.
        /// </summary>
        public class eContractsToSigning
        {
            public int id { get; set; }
            public string title { get; set; }
            public string contractText { get; set; }
            public string clientId { get; set; }
            public string clientName { get; set; }
            public int invoiceId { get; set; }
            public bool hasPreInvoice { get; set; }
            public string address { get; set; }
            public string phone { get; set; }
            public string cellPhone { get; set; }
            public string email { get; set; }
            public string planType { get; set; }
            public string buyDate { get; set; }
            public string startDate { get; set; }
            public double inscriptionValue { get; set; }
            public double planValue { get; set; }
            public string branchName { get; set; }
            public string paymentMethod { get; set; }
        }
    }
}
