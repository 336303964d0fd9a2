/*
 * Handles the payment gateway's status notification for a transaction. The notification is
 * accepted only if its SHA-1 signature matches the merchant's transactional key. The web method
 * logs each accepted notification and starts a background task. That task waits, then checks
 * whether a transaction with the notified reference already exists. If none does, it asks the
 * gateway for the transaction details and builds a DatosPago, from a stored web subscription or
 * from a recurring charge. It then saves that as a PENDIENTE transaction with its detail. Failures
 * inside the task never reach the caller; a faulted continuation writes them to the error log
 * folder.
 */
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode;
using Errores;

public partial class PaymentGateway_PlaceToPay_ResponseTransactionPlaceToPay : System.Web.UI.Page
{
    /// <summary>
    /// Nothing is done on page load; the page's work happens in the static web method.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// As an ASP.NET page method, its parameters are bound by name from the posted JSON body, while
    /// gym and branch ids come from the query string. It returns nothing, so the caller cannot tell
    /// a rejected signature from an accepted notification.
    /// </summary>
    [WebMethod]
    public static void processTransaction(statusPlaceToPay status,int requestId,string reference,string signature)
    {
        try
        {
            // A missing "id" or "idBranch" makes ToString throw NullReferenceException, and
            // non-numeric text makes Convert throw FormatException. Either happens before anything
            // is logged.
            int cdgimnasio = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            int sucursal = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["idBranch"].ToString());
            // The error folder path is resolved here, on the request thread, because
            // HttpContext.Current is not available inside the Task.Run work started below.
            string rutaErorres = HttpContext.Current.Server.MapPath("Errores");

            // La firma es el SHA-1 de requestId, estado, fecha y la llave transaccional del comercio (2 metodo de pago); si no corresponde no se procesa nada
            NorriVo.Core.Entidades.eDataCommerce daco = new DataCommerceBll().getByGymBranchPaymentMethod(cdgimnasio, sucursal, 2);
            // A missing commerce configuration also ends the call silently. The comparison is
            // exact and case-sensitive, so the hex case produced by getSHA1 must match the
            // gateway's. Example: requestId 123 and status APPROVED hash "123APPROVED" + date +
            // key.
            if (daco == null || signature != new Autenticacion().getSHA1(Convert.ToString(requestId) + Convert.ToString(status.status) + Convert.ToString(status.date) + daco.transactionalKey))
            {
                return;
            }

            // Every verified notification is stored before any background work starts, whatever
            // its status, so it is recorded even if processing later fails.
            LogPostPlaceToPay log = new LogPostPlaceToPay();
            LogPostPlaceToPayBll logBll = new LogPostPlaceToPayBll();
            log.cdgimnasio = cdgimnasio;
            log.SucursalID = sucursal;
            log.Fecha = DateTime.Now;
            // A null status, message or reason makes ToString throw, and the notification is then
            // neither logged nor processed.
            log.Status = status.status.ToString();
            log.Message = status.message.ToString();
            log.Reason = status.reason.ToString();
            log.Date = status.date;
            log.RequestID = requestId.ToString();
            log.Reference = reference;
            log.Signature = signature;
            
            logBll.insert(log);

            // The method returns as soon as the task is queued. The OnlyOnFaulted continuation
            // writes the AggregateException, tagged with reference and requestId, only when the
            // chain below throws. Successful runs write nothing.
            Task.Run(() => processResponse(status, requestId, reference, signature, cdgimnasio, sucursal, rutaErorres))
                .ContinueWith(t => new dLogs(rutaErorres).EscribirError("Error procesando respuesta ref:" + reference + " idRequest:" + requestId + " " + t.Exception.ToString()), TaskContinuationOptions.OnlyOnFaulted);



        }
        catch(Exception ex)
        {
            // Failures before the task starts, such as a bad query string or a failed log insert,
            // propagate to the caller.
            throw ex;
        }
    }
    /// <summary>
    /// Runs on a thread pool thread with values captured from the request, since the request may
    /// already have finished.
    /// </summary>
    private static void processResponse(statusPlaceToPay status, int requestId, string reference, string signature, int cdgimnasio, int sucursal, string rutaErorres)
    {
        try
        {
            // The lookup happens only after a 20-second pause. If a transaction with this
            // reference exists for the gym by then, the work ends. The notified status is not
            // consulted anywhere below; the record is always created as PENDIENTE.
            System.Threading.Thread.Sleep(20000);
            PEL_Transaccion transaction = new PEL_Transaccion();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            transaction = transBll.GetTransactionByReferencia(reference, cdgimnasio);
            if (transaction == null)
            {
                createTransaction(requestId, reference, signature, cdgimnasio, sucursal, rutaErorres);
            }


        }
        catch(Exception e)
        {
            throw e;
        }
       
       

       
    }
    /// <summary>
    /// Delegates directly to processTransactionApproved.
    /// </summary>
    private static void createTransaction(int requestId, string reference, string signature, int cdgimnasio, int sucursal, string rutaErorres)
    {
        try
        {
            processTransactionApproved(requestId, cdgimnasio, sucursal, reference, rutaErorres);
        }
        catch(Exception e)
        {
            throw e;
        }
    }
    /// <summary>
    /// Fetches the transaction from the gateway by requestId through getTransactionLost. It reads
    /// the custom request fields to pick the data source, then saves a pending transaction. Every
    /// failure is thrown, which ends up in the error log.
    /// </summary>
    private static void processTransactionApproved( int requestId,int cdgimnasio, int sucursal, string reference, string rutaErorres)
    {
        try
        {
            Solnotra.NorriVo.AppCode.PaymentGateway_.IPaymentGateway payment = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
            TransactionInformationPlaceToPay tranInfo = new TransactionInformationPlaceToPay();
            tranInfo = payment.getTransactionLost(cdgimnasio, requestId, sucursal);
            DatosPago datosPago = new DatosPago();
            PagoRegistroShop pagoBll = new PagoRegistroShop();
            if (tranInfo != null)
            {

                
                int idBranch = 0; int idPlan = 0;
                string recurso = ""; string idClient = "";string subcription = "";
                int cobrorecurrenID = 0;
                // Keywords are matched exactly and case-sensitively, and a repeated keyword
                // overwrites the earlier value. A non-numeric branch, plan or cobroID makes
                // Convert throw.
                foreach (processorFieldsPlaceToPay field in tranInfo.request.fields)
                {
                    if(field.keyword == "resource")
                    {
                        recurso =  field.value.ToString().Trim(); 
                    }
                    if (field.keyword == "branch")
                    {
                        idBranch = Convert.ToInt32(field.value); 
                    }
                    if (field.keyword == "plan")
                    {
                        idPlan =Convert.ToInt32(field.value); 
                    }
                    if (field.keyword == "identifi")
                    {
                        idClient =field.value.ToString(); 
                    }
                    if (field.keyword == "subscripcion")
                    {
                        subcription =field.value.ToString(); 
                    }
                    if (field.keyword == "cobroID")
                    {
                        cobrorecurrenID =Convert.ToInt32(field.value.ToString()); 
                    }
                }

                // "WEB" copies amounts from the stored detail of the subscription reference, and
                // "PEL" recalculates them from a recurring charge. Any other value throws,
                // including an empty one when no "resource" field was sent.
                if (recurso == "WEB")
                {
                   
                    if (subcription == "") {

                        throw new Exception("subscripción vacia  para la transaccion requestID:" + requestId + "cdgimnasio:" + cdgimnasio);

                    }
                    PEL_TransaccionDetalle transDetalle = new PEL_TransaccionDetalle();
                    PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
                    PEL_Transaccion transaccion = new PEL_Transaccion();
                    datosPago = new DatosPago();
                    transDetalle = transBll.GetTransactionDetalleByReferencia(subcription, cdgimnasio);
                    transaccion = transBll.GetTransactionByReferenciaused(subcription, cdgimnasio);
                    if (transDetalle != null) {

                        



                        datosPago.cdgimnasio = cdgimnasio;
                        datosPago.reference = reference;
                        datosPago.idBranch = transDetalle.det_intIdSucursal;
                        // Value 2 maps to RECURRENTE in saveTransactionPending.
                        datosPago.automaticDebit = 2;
                        datosPago.value_CI = transDetalle.det_dcmValor_CI;
                        datosPago.value_SI = transDetalle.det_dcmValor_SI;
                        datosPago.valueAdi_CI = transDetalle.det_dcmValorAdi_CI;
                        datosPago.valueAdi_SI = transDetalle.det_dcmValorAdi_SI;
                        datosPago.initDate = transDetalle.det_dtmFechaInicio;
                        datosPago.idPlan = transDetalle.det_intIdPlan;
                        datosPago.referredCode = transDetalle.det_strCodigoReferido;
                        datosPago.aggreementCode = transDetalle.det_strCodigoConvenio;
                        datosPago.idClient = transDetalle.det_strIdentificacion;
                        datosPago.namePLan = transDetalle.det_strNombrePlan;
                        datosPago.nameBranch = transDetalle.det_strNombreSucursal;
                        // The description comes from the gateway's payment data, not from the
                        // stored detail.
                        datosPago.description = tranInfo.request.payment.description;
                        datosPago.token = transaccion.tran_strTokenUtilizado;

                    }
                    else
                    {

                        throw new Exception("No se encontro transaccion de subcripcion" + subcription);
                    }
                   

                }
                else if (recurso == "PEL")
                {
                    datosPago = new DatosPago();
                    // Referral and agreement codes are passed empty for recurring charges.
                    datosPago = asignarDatosPel(cobrorecurrenID, cdgimnasio, reference, "", "",tranInfo.request.payment.description);
                }
                else
                {
                    throw new Exception("Recurso no valido");
                }
                


                // The boolean result is not checked here, because saveTransactionPending throws
                // instead of returning false.
                saveTransactionPending(requestId, datosPago, rutaErorres);

            }
            else
            {

                throw new Exception("Respuesta null ref:" + reference + " idRequest:" + requestId);


            }
        }
        catch(Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Builds a PEL_Transaccion and its PEL_TransaccionDetalle from the DatosPago and the commerce
    /// configuration. It inserts both together, then writes a payment log entry.
    /// </summary>
    private static bool saveTransactionPending(int requestID, DatosPago dp, string rutaErorres)
    {
        try
        {
            string modoPago = "";
            // Any value other than 1, 2 or 3 leaves the payment mode empty. Both callers set 2.
            switch (dp.automaticDebit)
            {
                case 1:
                    modoPago = "UNICO";
                    break;
                case 2:
                    modoPago = "RECURRENTE";
                    break;
                case 3:
                    modoPago = "DEBITO A TU CUENTA";
                    break;
            }



            Funciones funciones = new Funciones();
            
            dLogs _dlogs = new dLogs(rutaErorres);
            DataCommerceBll dcomBll = new DataCommerceBll();
            NorriVo.Core.Entidades.eDataCommerce daco = new NorriVo.Core.Entidades.eDataCommerce();
            // This uses the branch from the DatosPago, which can differ from the branch in the
            // notification's query string. If no configuration exists, the daco field reads below
            // throw NullReferenceException.
            daco = dcomBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, 2);//2 metodo de pago 





            PEL_Transaccion transaccion = new PEL_Transaccion();
            transaccion.cdgimnasio = dp.cdgimnasio;
            transaccion.tran_bitUsada = false;
            transaccion.tran_dtmFecha = DateTime.Now;
            // When IsNumeric2 rejects the text, 1 is stored as the numeric id, and the full id is
            // still kept as text in strTransactionId.
            transaccion.tran_intTransactionId = funciones.IsNumeric2(requestID.ToString()) == true ? Convert.ToInt32(requestID) : 1;
            transaccion.strTransactionId = requestID.ToString();
            transaccion.tran_modificado = 1;
            // The new record is marked unused and pending.
            transaccion.tran_strEstado = "PENDIENTE";
            transaccion.tran_strReferencia = dp.reference;
            transaccion.tran_strTipoPago = modoPago;
            transaccion.tran_Identificador = daco.identifier;
            transaccion.tran_LlaveTransaccional = daco.transactionalKey;
            // The fields for MD5, authorization, franchise, payment medium, bank, reason and
            // currency are blank because the gateway response carries none of them at this point.
            transaccion.tran_LlaveMD5 = "";
            transaccion.MerchantID = daco.merchantID;
            transaccion.AccountID = daco.accountID;
            transaccion.PaymentMethodID = 2; //2 es el PlaceToPay SITE
            transaccion.tran_strAutorizacion_CUS = "";
            transaccion.tran_strCodigoFranquicia = "";
            transaccion.tran_strMedioPago = "";
            transaccion.tran_strNombreBanco = "";
            transaccion.tran_strReasonCode = "";
            transaccion.tran_strReasonText = "";
            transaccion.tran_strTipoMoneda = "";
            transaccion.tran_strTokenUtilizado = dp.token;
            // The gateway id comes from the gym's configured payment gateway, not from a constant.
            transaccion.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();
            transaccionDetalle.cdgimnasio = dp.cdgimnasio;
            transaccionDetalle.det_dcmValor_CI = dp.value_CI;
            transaccionDetalle.det_dcmValor_SI = dp.value_SI;

            transaccionDetalle.det_dcmValorAdi_CI = dp.valueAdi_CI;
            transaccionDetalle.det_dcmValorAdi_SI = dp.valueAdi_SI;

            transaccionDetalle.det_dtmFechaInicio = dp.initDate;
            transaccionDetalle.det_intIdPlan = dp.idPlan;

            transaccionDetalle.det_intIdSucursal = dp.idBranch;
            transaccionDetalle.det_modificado = 1;

            transaccionDetalle.det_strCodigoReferido = dp.referredCode;
            transaccionDetalle.det_strCodigoConvenio = dp.aggreementCode;
            Funciones isnumeric = new Funciones();
            PEL_TransaccionesBll transacBll;
            // A numeric identification is stored trimmed. Otherwise the client is looked up by
            // that string, and its stored cli_identifi is used, trimmed. If no client is found,
            // the trimmed input is used. A null idClient throws here.
            if (isnumeric.IsNumeric(dp.idClient.Trim()))
            {
                transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
               
            }
            else
            {
                NorriVo.Core.DAL.gim_clientes clientObj = new NorriVo.Core.DAL.gim_clientes();
                NorriVo.Core.BLL.ClientesBll clientebll = new NorriVo.Core.BLL.ClientesBll();
                clientObj = clientebll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (clientObj != null)
                {
                  
                    transaccionDetalle.det_strIdentificacion = clientObj.cli_identifi.ToString().Trim();
                }
                else
                {
                    transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            transaccionDetalle.det_strIdentificacionMemb = "";
            transaccionDetalle.det_strNombrePlan = dp.namePLan;
            transaccionDetalle.det_strNombreSucursal = dp.nameBranch;
            transaccionDetalle.det_strTipoCompra = dp.description;
            transaccionDetalle.FK_strReferencia = dp.reference;
            
            transacBll = new PEL_TransaccionesBll();
            
            // InsertTransaction saves both the transaction and its detail. When the payment log
            // insert does not return 1, only an error line is written, and the method still
            // returns true.
            if (transacBll.InsertTransaction(transaccion, transaccionDetalle))
            {
                LogPagosBll log = new LogPagosBll();
                if (log.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio) != 1)
                {
                    _dlogs.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                }
                return true;
                
            }
            else
            {
                // This user-facing message only reaches the error log, through the task
                // continuation.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + transaccion.tran_intTransactionId);


            }
        }
        catch(Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Loads the recurring charge by id and resolves its plan, branch, the client's last plan, the
    /// client and the token. Each helper throws if its record is missing. The token is only checked
    /// for existence. The amounts are recalculated through DatosPago, with discount pricing for
    /// agreement clients.
    /// </summary>
    private static DatosPago asignarDatosPel(int cobroID, int cdgimnasio, string reference,  string codeReferred, string codeAggrement,string description)
    {
        try {
            PEL_CobrosRecurrentes cobroRecurrente = new PEL_CobrosRecurrentes();
            PEL_CobrosRecurrentesBll cobrosBll = new PEL_CobrosRecurrentesBll();
            DatosPago datosPago = new DatosPago();
            cobroRecurrente = cobrosBll.GetCobroByid(cobroID);
            if (cobroRecurrente != null)
            {
                int idPlan = cobroRecurrente.cr_intIdPlan;
                int idBranch = cobroRecurrente.cr_intIdSucursal;
                gim_planes plan = new gim_planes();
                plan = GetPlan(idPlan, cdgimnasio);
                gim_sucursales sucursal = new gim_sucursales();
                sucursal = GetSucursal(idBranch, cdgimnasio);
                gim_planes_usuario ultimoPlan = new gim_planes_usuario();
                ultimoPlan = GetUltimoPlan(cobroRecurrente.cr_strIdentificacion, cdgimnasio);
                gim_clientes cliente = new gim_clientes();
                cliente = GetCliente(cobroRecurrente.cr_strIdentificacion, cdgimnasio);
                PEL_Tokens token = new PEL_Tokens();
                token = GetToken(cobroRecurrente.FK_strTokenUtilizado, cdgimnasio, cobroRecurrente.cr_strIdentificacion);

                List<decimal> valoresML = new List<decimal>();
                DatosPago daposago = new DatosPago();
                NorriVo.Core.DAL.gim_clientes clienteObj = new NorriVo.Core.DAL.gim_clientes();
                NorriVo.Core.BLL.ClientesBll clientesBll = new NorriVo.Core.BLL.ClientesBll();
                clienteObj = clientesBll.GetClienteByIdentificacionYGym(cobroRecurrente.cr_strIdentificacion, cdgimnasio);
                int CodigoSubgrupo = 0;//para validar que el cliente no es de convenio
                if (clienteObj != null)
                {
                    CodigoSubgrupo = Convert.ToInt32(clienteObj.cli_intcodigo_subgrupo != null ? clienteObj.cli_intcodigo_subgrupo : 0);
                }

                if (CodigoSubgrupo != 0)
                {
                    //cliente es de convenio con descuento
                    valoresML = daposago.calcularValoresConDescuento(plan.pla_codigo, ultimoPlan.plusu_sucursal, 0, CodigoSubgrupo, cdgimnasio, clienteObj.cli_identifi);
                }
                else
                {
                    // Prices are calculated with the branch of the client's last plan, while the
                    // record's branch comes from the recurring charge.
                    valoresML = daposago.calcularValores(plan.pla_codigo, ultimoPlan.plusu_sucursal, 0, cdgimnasio, clienteObj.cli_identifi);//monto de la transaccion
                }
                // A null result aborts the recurrence.
                if (valoresML == null) throw new Exception("No se pudo realizar el calculo de los valores");

                NorriVo.Core.BLL.GimnasioBll gimBll = new NorriVo.Core.BLL.GimnasioBll();
                NorriVo.Core.DAL.gim_gimnasio Gym = new NorriVo.Core.DAL.gim_gimnasio();
                // The gym is read from the client found by GetCliente. Its flag decides the start
                // date below.
                Gym = gimBll.GetGymById(cliente.cdgimnasio);

                datosPago = new DatosPago();

                datosPago.cdgimnasio = cdgimnasio;
                datosPago.reference = reference.ToString();
                datosPago.idBranch = idBranch;
                datosPago.automaticDebit = 2;
                // The list must have at least seven entries: [0] and [1] are the base value
                // without and with tax, [2] and [3] the additional value, and [4] to [6] the
                // cashing admin id and amounts. A shorter list throws ArgumentOutOfRangeException.
                datosPago.value_CI = valoresML[1];
                datosPago.value_SI = valoresML[0];

                datosPago.valueAdi_CI = valoresML[3];
                datosPago.valueAdi_SI = valoresML[2];
                datosPago.cashingAdminId = Convert.ToInt32(valoresML[4]);
                datosPago.cashingAdminSI = valoresML[5];
                datosPago.cashingAdminCI = valoresML[6];

                // The new period starts on the last plan's due date when the gym keeps the same
                // start date, and the day after otherwise. Example: a plan due on day 10 gives day
                // 10 or day 11.
                if (Gym.gim_ConservaIgualFechaInicio == true)
                {

                    datosPago.initDate = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto);
                }
                else
                {
                    datosPago.initDate = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto).AddDays(1);
                }
                datosPago.idPlan = idPlan;
                datosPago.referredCode = codeReferred;
                datosPago.aggreementCode = codeAggrement;
                datosPago.idClient = cobroRecurrente.cr_strIdentificacion;
                datosPago.namePLan = plan.pla_descripc;
                datosPago.nameBranch = sucursal.suc_strNombre;

                datosPago.description = description;

            }
            else
            {
                throw new Exception("No se encontro cobro recurrente");

            }
            // This is reached only with a filled DatosPago, because a missing charge throws.
            return datosPago;
        }
        catch(Exception ex)
        {
            throw ex;
        }
      
    }
    /// <summary>
    /// Returns the plan by id and gym, or throws a message naming the plan id when none exists.
    /// </summary>
    private static NorriVo.Core.DAL.gim_planes GetPlan(int IdPlan, int cdgimnasio)
    {
        try
        {
            PlanesBll planBll = new PlanesBll();
            NorriVo.Core.DAL.gim_planes plan = new NorriVo.Core.DAL.gim_planes();


            plan = planBll.GetPlanByIdPlan(IdPlan, cdgimnasio);

            if (plan == null) throw new Exception("No existe el plan: " + IdPlan + ". No se puede continuar con esta recurrencia.");
            return plan;
        }
        catch(Exception ex)
        {
            throw ex;
        }

       
    }
    /// <summary>
    /// Returns the branch by id and gym, or throws naming the branch id when none exists.
    /// </summary>
    private static NorriVo.Core.DAL.gim_sucursales GetSucursal(int IdSucursal, int cdgimnasio)
    {
        try
        {
            SucursalesBll SucursalBll = new SucursalesBll();
            NorriVo.Core.DAL.gim_sucursales sucursal = new NorriVo.Core.DAL.gim_sucursales();

            sucursal = SucursalBll.GetSucursalById(IdSucursal, cdgimnasio);

            if (sucursal == null) throw new Exception("No existe la sucursal: " + IdSucursal + ". No se puede continuar con esta recurrencia.");

            return sucursal;
        }
        catch(Exception ex)
        {
            throw ex;
        }
       
    }
    /// <summary>
    /// Returns the client's most recent plan for the gym. A client with no previous invoice throws,
    /// because the start date and pricing branch depend on it.
    /// </summary>
    private static NorriVo.Core.DAL.gim_planes_usuario GetUltimoPlan(string Identificacion, int cdgimnasio)
    {
        try
        {
            PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll();
            NorriVo.Core.DAL.gim_planes_usuario ultimoPlan = new NorriVo.Core.DAL.gim_planes_usuario();

            ultimoPlan = PlanesUsuarioBll.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);

            if (ultimoPlan == null) throw new Exception("El cliente: " + Identificacion + " no tiene una factura previa. No se puede continuar con esta recurrencia.");
            return ultimoPlan;
        }
        catch(Exception ex)
        {
            throw ex;
        }
      
    }
    /// <summary>
    /// Returns the client by identification and gym, or throws naming the identification when none
    /// exists.
    /// </summary>
    private static NorriVo.Core.DAL.gim_clientes GetCliente(string Identificacion, int cdgimnasio)
    {
        try
        {
            ClientesBll ClientesBll = new ClientesBll();
            NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();

            cliente = ClientesBll.GetClienteByIdentificacion(Identificacion, cdgimnasio);

            if (cliente == null) throw new Exception("El cliente: " + Identificacion + " no existe. No se puede continuar con esta recurrencia.");
            return cliente;
        }
        catch(Exception ex)
        {
            throw ex;
        }
       
    }
    /// <summary>
    /// Looks up the token by token id, identification and gym together, so a token belonging to
    /// another client or gym counts as missing and throws.
    /// </summary>
    private static NorriVo.Core.DAL.PEL_Tokens GetToken(string TokenId, int cdgimnasio, string identificacion)
    {
        try
        {
            PEL_TokenBll TokenBll = new PEL_TokenBll();
            NorriVo.Core.DAL.PEL_Tokens token = new NorriVo.Core.DAL.PEL_Tokens();
            token = TokenBll.GetTokenByIdAndIdentifiAndGym(TokenId, identificacion, cdgimnasio);
            if (token == null) throw new Exception("El token: " + TokenId + " no existe. No se puede continuar con esta recurrencia.");

            return token;
        }
        catch(Exception e)
        {

            throw e;
        }
       
    }
}
