/*
 * Handles payment notices posted by the PlaceToPay gateway. processTransaction checks the required
 * fields and the gym and branch ids in the query string, loads the local transaction by reference,
 * and compares the posted signature with one that generationSignature recomputes from the stored
 * transactional key. A verified notice for a pending transaction is logged. processResponse then
 * rebuilds the transaction from the gateway when it is missing locally. After that, mensajeOK
 * applies the new status and, for approved non-subscription payments, calls generarFactura, which
 * inserts the invoice and emails the contract. Failures at each stage go to registrarFallo, which
 * stores and emails them. All members are static and share state only through the current
 * request's HttpContext and the data layer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using NorriVo.Core.Entidades;
using System.Web.Services;
using Newtonsoft.Json;

namespace Solnotra.NorriVo
{
    using NorriVo = global::NorriVo;
    using Core = global::NorriVo.Core;

    public partial class ResponseTransactionPlaceToPay : System.Web.UI.Page
    {
        #region Load and Events
        /// <summary>
        /// The page has no load-time work. Everything runs through the static WebMethod page
        /// methods below, which read the current request through HttpContext.Current instead of
        /// page state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        #endregion
        #region Web Methods

        /// <summary>
        /// Returns a fixed string without reading the request, the query string or any stored data,
        /// so calling it changes nothing.
        /// </summary>
        [WebMethod]
        public static async System.Threading.Tasks.Task<string> pruebaBM()
        {
            return "Oe Nea todo bn?";
        }

        /// <summary>
        /// Entry point for a notice. The status object, requestId, reference and signature come in
        /// as method arguments, while the gym id and branch id come from the query string as id and
        /// idBranch. Every outcome is a message string. Exceptions are never passed to the caller,
        /// and their details exist only in the failure log and its email.
        /// </summary>
        [WebMethod]
        public static async System.Threading.Tasks.Task<string> processTransaction(AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay status, int requestId, string reference, string signature)
        {
            // These start null or empty so that registrarFallo in the catch records exactly how
            // far the request got. Each one is filled in as soon as its value is known, and a
            // failure before that point stores null or an empty string for it.
            int? cdgimnasio = null;
            int? sucursal = null;
            string dataReceived = "";
            int? paymentGatewayID = null;
            string paymentGatewayName = "";

            try
            {
                // Each validation failure throws into the catch below. There it is logged and
                // emailed, and a generic message is returned.
                if (status == null)
                {
                    throw new Exception("No fue posible realizar la petición porque no se envió el (status)");

                }
                // Zero and negative request ids are both treated as not sent, which is why
                // generationSignature never sees a 0 from this path.
                if (requestId <= 0)
                {
                    throw new Exception("No fue posible realizar la petición porque no se envió el (requesId)");

                }
                // Null and empty references are rejected, but a reference made only of spaces
                // passes this check and goes on to the lookup.
                if (reference == null || reference == "")
                {
                    throw new Exception("No fue posible realizar la petición porque no se envió la (reference)");

                }
                if (signature == null || signature == "")
                {
                    throw new Exception("No fue posible realizar la petición porque no se envió el (signature)");

                }
                // The gym and branch ids are read from the URL, not from the posted data, so a
                // notice posted to a URL without both id and idBranch ends here, in the catch,
                // with nothing but the error message logged.
                if (HttpContext.Current.Request.QueryString["id"] == null || HttpContext.Current.Request.QueryString["id"].ToString() == "")
                {
                    throw new Exception("No fue posible realizar la petición porque no se envió el (gimnasio) en la URL");

                }
                if (HttpContext.Current.Request.QueryString["idBranch"] == null || HttpContext.Current.Request.QueryString["idBranch"].ToString() == "")
                {
                    throw new Exception("No fue posible realizar la petición porque no se envió la (sucursal) en la URL");

                }
                // A non-numeric id or idBranch throws a FormatException. When that happens, the
                // failure log records cdgimnasio and sucursal as null.
                cdgimnasio = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
                sucursal = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["idBranch"].ToString());

                // The lookup passes the gym id both to the BLL constructor and to the call, and
                // the empty Tran created on the line before is replaced by its result.
                NorriVo.Core.DAL.PEL_Transaccion Tran = new NorriVo.Core.DAL.PEL_Transaccion();
                NorriVo.Core.BLL.PEL_TransaccionesBll TranBll = new NorriVo.Core.BLL.PEL_TransaccionesBll(cdgimnasio.Value);
                Tran = TranBll.GetTransactionByReferencia(reference, cdgimnasio.Value);

                // The stored transaction has to exist before the signature can be checked, because
                // the key that the signature is built from lives on that record.
                if (Tran == null)
                {
                    throw new Exception("No hay datos de la TRANSACCIÓN, La petición fallo");
                }

                string secretKey = Tran.tran_LlaveTransaccional;
                // generationSignature reads the gym id from the query string again, reloads the
                // same transaction by reference and gym, and hashes with its stored key. If it
                // throws, the exception lands in the catch below.
                string signatureDeComprobacion = generationSignature(status, requestId, reference);

                // This is an exact, case-sensitive string comparison, so the hex casing produced
                // by getSHA1 must match the casing of the signature the processor sends.
                if (signature == signatureDeComprobacion)
                {
                    if (Tran != null)
                    {
                        // The notice must match both the stored request id and the stored
                        // reference before any state change happens.
                        if (requestId == Tran.tran_intTransactionId && reference == Tran.tran_strReferencia)
                        {
                            // Only transactions still in one of these three states are processed.
                            // Any other state, like a mismatched id or reference, skips this block
                            // and returns "Fallo La petición" without logging or changing
                            // anything.
                            if (Tran.tran_strEstado == "PENDIENTE" || Tran.tran_strEstado == "PENDIENTE REC" || Tran.tran_strEstado == "EN PROCESO")
                            {
                                // The new status is set only on the in-memory object here. It is
                                // saved later, inside mensajeOK, by the branches that call
                                // updateTransaction.
                                Tran.tran_strEstado = status.status;

                                cdgimnasio = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
                                sucursal = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["idBranch"].ToString());

                                // Error files go to the "Errores" folder, resolved relative to the
                                // current request path.
                                string rutaErorres = HttpContext.Current.Server.MapPath("Errores");
                                // The notice is written to the PlaceToPay post log before the
                                // gateway lookup, processResponse and mensajeOK run, so a notice
                                // that passed the checks is on record whatever happens in those
                                // later steps.
                                NorriVo.Core.DAL.LogPostPlaceToPay log = new Core.DAL.LogPostPlaceToPay();
                                NorriVo.Core.BLL.LogPostPlaceToPayBll logBll = new Core.BLL.LogPostPlaceToPayBll();
                                // Convert.ToInt32 on a nullable int gives 0 for null. Both values
                                // were parsed from the URL above, so here they always hold the URL
                                // values.
                                log.cdgimnasio = Convert.ToInt32(cdgimnasio);
                                log.SucursalID = Convert.ToInt32(sucursal);
                                log.Fecha = DateTime.Now;
                                // status.status, status.message and status.reason are dereferenced
                                // through ToString. A notice missing any of them throws a
                                // NullReferenceException here, after the checks have passed, and
                                // the catch logs it with the ids resolved so far.
                                log.Status = status.status.ToString();
                                log.Message = status.message.ToString();
                                log.Reason = status.reason.ToString();
                                log.Date = status.date;
                                log.RequestID = requestId.ToString();
                                log.Reference = reference;
                                log.Signature = signature;
                                logBll.insert(log);

                                // Downstream, the gateway record's id and name are passed only
                                // into registrarFallo calls, where they label failures. A gym with
                                // no gateway configured aborts the notice before any state is
                                // saved.
                                AppCode.Funciones fun = new AppCode.Funciones();
                                NorriVo.Core.DAL.PaymentGateway p = new Core.DAL.PaymentGateway();
                                p = fun.getPaymenGatewayCodeByGym(Convert.ToInt32(cdgimnasio));
                                if (p == null)
                                {
                                    throw new Exception("No se encontro pasarela asociada al gimnasio");
                                }
                                paymentGatewayID = p.PaymentGatewayID;
                                paymentGatewayName = p.Name;

                                // This text is kept only for the failure log and email, so a
                                // failed notice can be traced with what was received.
                                dataReceived = JsonConvert.SerializeObject(status) + ", requestID:" + requestId + ", reference:" + reference + ", signature:" + signature;
                                // This runs before mensajeOK so that a transaction missing from
                                // the local store is recreated from the gateway before the invoice
                                // step reads it.
                                processResponse(status, requestId, reference, signature, Convert.ToInt32(cdgimnasio), Convert.ToInt32(sucursal), rutaErorres, dataReceived, Convert.ToInt32(paymentGatewayID), paymentGatewayName,Tran);
                                
                                // mensajeOK catches its own exceptions and returns a message, so
                                // failures from invoicing show up in the returned text rather than
                                // in the catch below.
                                return await mensajeOK(status, requestId, reference, signature, Convert.ToInt32(cdgimnasio), Convert.ToInt32(sucursal), dataReceived, Convert.ToInt32(paymentGatewayID), paymentGatewayName,Tran);
                            }
                            
                        }
                    }
                    else
                    {
                        // This branch repeats the post log, the gateway lookup, processResponse
                        // and mensajeOK from the branch above, but without the request-id,
                        // reference and state checks.
                        cdgimnasio = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
                        sucursal = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["idBranch"].ToString());

                        string rutaErorres = HttpContext.Current.Server.MapPath("Errores");
                        NorriVo.Core.DAL.LogPostPlaceToPay log = new Core.DAL.LogPostPlaceToPay();
                        NorriVo.Core.BLL.LogPostPlaceToPayBll logBll = new Core.BLL.LogPostPlaceToPayBll();
                        log.cdgimnasio = Convert.ToInt32(cdgimnasio);
                        log.SucursalID = Convert.ToInt32(sucursal);
                        log.Fecha = DateTime.Now;
                        log.Status = status.status.ToString();
                        log.Message = status.message.ToString();
                        log.Reason = status.reason.ToString();
                        log.Date = status.date;
                        log.RequestID = requestId.ToString();
                        log.Reference = reference;
                        log.Signature = signature;
                        logBll.insert(log);

                        AppCode.Funciones fun = new AppCode.Funciones();
                        NorriVo.Core.DAL.PaymentGateway p = new Core.DAL.PaymentGateway();
                        p = fun.getPaymenGatewayCodeByGym(Convert.ToInt32(cdgimnasio));
                        if (p == null)
                        {
                            throw new Exception("No se encontro pasarela asociada al gimnasio");
                        }
                        paymentGatewayID = p.PaymentGatewayID;
                        paymentGatewayName = p.Name;
                        dataReceived = JsonConvert.SerializeObject(status) + ", requestID:" + requestId + ", reference:" + reference + ", signature:" + signature;
                        processResponse(status, requestId, reference, signature, Convert.ToInt32(cdgimnasio), Convert.ToInt32(sucursal), rutaErorres, dataReceived, Convert.ToInt32(paymentGatewayID), paymentGatewayName, Tran);
                        
                        return await mensajeOK(status, requestId, reference, signature, Convert.ToInt32(cdgimnasio), Convert.ToInt32(sucursal), dataReceived, Convert.ToInt32(paymentGatewayID), paymentGatewayName, Tran);
                    }
                }
                else
                {
                    // A signature mismatch returns a message without writing the notice log or the
                    // failure log.
                    return "El signature ingresado no corresponde a la Pasarela Placetopay";
                }

               



                // This is reached when the ids do not match or the transaction is no longer
                // pending.
                return "Fallo La petición";
            }
            catch (Exception ex)
            {
                // Any failure before mensajeOK is stored with whatever gym, branch and gateway
                // data had been resolved so far, and is then emailed.
                registrarFallo(cdgimnasio, sucursal, "", dataReceived, paymentGatewayID, paymentGatewayName, ex.Message);

                // The caller gets only this fixed text, never ex.Message. The real reason is in
                // the failure log entry and its email.
                return "No fue posible realizar la petición";
            }
        }

        /// <summary>
        /// This applies the notice result to the transaction. Rejected, failed and pending statuses
        /// only update the state. Approved subscriptions are marked used. Everything else goes to
        /// invoice generation.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> mensajeOK(AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay status, int requestId, string reference, string signature, int cdgimnasio, int sucursal, string dataReceived, int paymentGatewayID, string paymentGatewayName,NorriVo.Core.DAL.PEL_Transaccion Tran)
        {
            try
            {
                
                // Tran is the object processTransaction loaded, and its state has already been set
                // in memory to the notice status. It is not reloaded here.
                if (Tran != null)
                {
                    
                    NorriVo.Core.DAL.PEL_TransaccionDetalle tranDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
                    // Unlike the one in processTransaction, this BLL is built without a gym id.
                    // The detail is found by the transaction's stored reference together with the
                    // gym.
                    NorriVo.Core.BLL.PEL_TransaccionesBll tranbll = new NorriVo.Core.BLL.PEL_TransaccionesBll();
                    tranDet = tranbll.GetTransactionDetalleByReferencia(Tran.tran_strReferencia, cdgimnasio);

                    // No update is saved in this method without a detail row, so the in-memory
                    // state change made by processTransaction is never saved on that path.
                    if (tranDet != null)
                    {
                        // An approved SUBSCRIPCIÓN is marked as used without an invoice. Any other
                        // approved type falls through to generarFactura. FALLIDA and REJECTED only
                        // update the state. Any other status also falls through to generarFactura.
                        if (status.status.ToUpper() == "APROBADA")
                        {
                            Tran.tran_strEstado = status.status;
                            // The payment type is compared exactly, including the accented Ó, so
                            // any other spelling or casing of the type continues to
                            // generarFactura.
                            if (Tran.tran_strTipoPago == "SUBSCRIPCIÓN")
                            {
                                Tran.tran_bitUsada = true;
                                tranbll.updateTransaction(Tran);
                                return "OK: La petición fue exitosa y se le cambio el estado: " + status.status + " y no se le creo factura porque es una SUBSCRIPCIÓN";
                            }
                        }
                        else if(status.status.ToUpper() == "RECHAZADA")
                        {
                            Tran.tran_strEstado = status.status;
                            tranbll.updateTransaction(Tran);
                            return "Transacción rechazada, estado: " + status.status;
                        }
                        else if (status.status.ToUpper() == "PENDIENTE")
                        {
                            // When the status text is exactly PENDIENTE, the saved state stays
                            // within the set that processTransaction accepts and tran_bitUsada is
                            // untouched, so a later notice for the same reference is processed
                            // again. A different casing of the text saves a state that the exact
                            // check there does not accept.
                            Tran.tran_strEstado = status.status;
                            tranbll.updateTransaction(Tran);
                            return "OK: La petición fue exitosa y se le cambio el estado: " + status.status;
                        }
                        else if (status.status.ToUpper() == "FALLIDA" || status.status.ToUpper() == "REJECTED")
                        {
                            Tran.tran_strEstado = status.status;
                            tranbll.updateTransaction(Tran);
                            return "Transacción no aprobada, estado: " + status.status;
                        }
                        
                        // generarFactura either returns true or throws, so the else branch is
                        // reached only if that contract changes. Exceptions thrown here land in
                        // the catch below.
                        if (generarFactura(Tran, tranDet))
                        {
                            // insertarFactura has already set tran_bitUsada in memory. This sets
                            // it again, and updateTransaction saves it together with the new state
                            // in a single call.
                            Tran.tran_bitUsada = true;
                            tranbll.updateTransaction(Tran);
                            return "OK: La petición fue exitosa y se le cambio el estado: " + status.status + " y se creo la factura";
                        }
                        else
                        {
                            return "No se pudo generar la factura del cliente";
                        }
                        
                    }
                    else
                    {
                        return "La transacción detalle no existe";
                    }
                }
                else
                {
                    return "La transacción no exites";
                }
                
            }
            catch (Exception e)
            {
                // Every exception in this method is written to the failure log, emailed, and then
                // turned into this message.
                registrarFallo(cdgimnasio, sucursal, "", dataReceived, paymentGatewayID, paymentGatewayName, e.Message);

                return "La petición fallo, no se pudo hacer el cambio";
            }
        }

        /// <summary>
        /// This recomputes the expected signature with the transaction key stored for this
        /// reference and gym.
        /// </summary>
        public static String generationSignature(AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay status, int requestId, string reference)
        {

            string firma="";
            int? cdgym = null;
            // These checks repeat the ones in processTransaction, so the method also fails with a
            // clear message when it is called on its own without a status, reference or gym id.
            if (status == null)
            {
                throw new Exception("Se debe enviar el Json Status");
            }
            // Zero passes this check, but processTransaction has already rejected any requestId of
            // 0 or less.
            if (requestId < 0)
            {
                throw new Exception("Se debe de enviar el requesID de la transacción");
            }
            if (reference == null || reference == "")
            {
                throw new Exception("Se debe enviar la referencia de la transacción");
            }
            // The gym id is read from the query string again here, so this method only works
            // inside a request that carries "id".
            if (HttpContext.Current.Request.QueryString["id"] == null || HttpContext.Current.Request.QueryString["id"].ToString() == "")
            {
                throw new Exception("No fue posible realizar la petición porque no se envió el (gimnasio) en la URL");

            }
            // A non-numeric id throws a FormatException out of this method and into the caller's
            // catch.
            cdgym = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());

            // auth is used only for its getSHA1 helper.
            AppCode.Pagos.Autenticacion auth = new AppCode.Pagos.Autenticacion();
            NorriVo.Core.DAL.PEL_Transaccion TranDAL = new NorriVo.Core.DAL.PEL_Transaccion();
            NorriVo.Core.BLL.PEL_TransaccionesBll TranBLL = new NorriVo.Core.BLL.PEL_TransaccionesBll(cdgym.Value);
            // The key is taken from this second load of the transaction, not from the Tran in
            // processTransaction. Both loads use the same reference and gym.
            TranDAL = TranBLL.GetTransactionByReferencia(reference, Convert.ToInt32(cdgym));

            if (TranDAL == null)
            {
                throw new Exception("El número de la referencia y requesid no existen");

            }
            string secretKey = "";
            secretKey = TranDAL.tran_LlaveTransaccional;
            // The signature is the SHA-1 of requestId, status, date and the transaction key joined
            // with no separators. For example, requestId 42, status "APROBADA", date "D" and key
            // "k" give the input "42APROBADADk". The field order must match the sender's, or no
            // notice will ever verify.
            string firmaCalcular = Convert.ToString(requestId) + Convert.ToString(status.status) + Convert.ToString(status.date) + secretKey;
            // Convert.ToString turns a null status.status or status.date into an empty string, so
            // a missing field just drops out of the hashed input and the method does not throw.
            var calcularSHA = auth.getSHA1(firmaCalcular);

            firma = calcularSHA;
           
            return firma;
           
        }

        /// <summary>
        /// processTransaction calls this after the notice has been verified and logged, and before
        /// mensajeOK, so any record rebuilt here exists before the invoice step runs.
        /// </summary>
        private static void processResponse(AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay status, int requestId, string reference, string signature, int cdgimnasio, int sucursal, string rutaErorres,string dataReceived, int paymentGatewayID, string paymentGatewayName, NorriVo.Core.DAL.PEL_Transaccion Tran)
        {
            // This blocks the request thread for five seconds before the lookup, so every
            // processed notice takes at least that long to answer.
            System.Threading.Thread.Sleep(5000);
            NorriVo.Core.DAL.PEL_Transaccion _objE_PEL_T = new NorriVo.Core.DAL.PEL_Transaccion();
            NorriVo.Core.BLL.PEL_TransaccionesBll _objB_PEL_T = new NorriVo.Core.BLL.PEL_TransaccionesBll();
            // The transaction is looked up again by reference. Only when it is absent is it
            // rebuilt from the gateway; an existing record is left untouched.
            _objE_PEL_T = _objB_PEL_T.Get(reference, cdgimnasio);


            
                if (_objE_PEL_T == null)
                {
                    // createTransaction only forwards to processTransactionApproved, which catches
                    // and logs all of its own errors, so a failed rebuild never stops mensajeOK
                    // from running.
                    createTransaction(requestId, reference, signature, cdgimnasio, sucursal, rutaErorres,dataReceived,paymentGatewayID,paymentGatewayName);
                }
                else
                {
                    
                }
            
        }

        private static void createTransaction(int requestId, string reference, string signature, int cdgimnasio, int sucursal, string rutaErorres, string dataReceived, int paymentGatewayID, string paymentGatewayName)
        {
            // The argument order changes here. processTransactionApproved takes cdgimnasio and
            // sucursal before reference, and it does not receive the signature.
            processTransactionApproved(requestId, cdgimnasio, sucursal, reference, rutaErorres,dataReceived,paymentGatewayID,paymentGatewayName);
        }

        

        /// <summary>
        /// This rebuilds a transaction the gateway knows about but the local store lacks, then
        /// saves it as PENDIENTE. All errors are logged and emailed instead of being rethrown.
        /// </summary>
        private static void processTransactionApproved(int requestId, int cdgimnasio, int sucursal, string reference, 
        string rutaErorres, string dataReceived, int paymentGatewayID, string paymentGatewayName)
        {
            // Identificacion is declared outside the try so that the catch can report the client
            // id whenever one was found before the failure. Until then the failure is logged with
            // an empty id.
            string Identificacion = "";
            try
            {
                

                // The gateway is called through the IPaymentGateway interface. getTransactionLost
                // asks it about the request by gym, request id and branch.
                AppCode.PaymentGateway_.IPaymentGateway ipg = new AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay res = new AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay();
                res = ipg.getTransactionLost(cdgimnasio,requestId,sucursal);

                // dp is replaced in both the WEB and PEL branches before it is saved, so the
                // instance created here is never the one that gets stored.
                AppCode.Pagos.DatosPago dp = new AppCode.Pagos.DatosPago();
                AppCode.Pagos.PagoRegistroShop pg = new AppCode.Pagos.PagoRegistroShop();

                // A usable gateway answer needs both payment data and request fields. Anything
                // less is treated as a null response and logged.
                if (res != null && res.payment != null && res.request.fields != null)
                {
                    // These hold the values read from the gateway's request fields. A keyword that
                    // does not appear leaves its default of 0 or an empty string.
                    int branchID = 0;
                    int planId = 0;
                    String idClient = "";
                    String resource = "";
                    String tipoConsumo = "";
                    String idSubscription = "";
                    int cobroRecID = 0;

                    // Fields are matched by exact keyword. If a keyword repeats, the last
                    // occurrence wins. A non-numeric branch, plan or cobroID throws a
                    // FormatException, which is logged below.
                    foreach (var item in res.request.fields)
                    {
                        if (item.keyword == "resource")
                        {
                            // Only resource is trimmed, so "WEB" or "PEL" with surrounding spaces
                            // still matches below, while the other values are used as they arrive.
                            resource = item.value.ToString().Trim();
                        }
                        if (item.keyword == "branch")
                        {
                            branchID = Convert.ToInt32(item.value);
                        }
                        if (item.keyword == "plan")
                        {
                            planId = Convert.ToInt32(item.value);
                        }
                        if (item.keyword == "identifi")
                        {
                            idClient = item.value.ToString();
                        }
                        if (item.keyword == "subscripcion")
                        {
                            idSubscription = item.value.ToString();
                        }
                        if (item.keyword == "cobroID")
                        {
                            // cobroID is converted through its string form. When the keyword is
                            // absent, 0 is passed to asignarDatosPel unchanged.
                            cobroRecID = Convert.ToInt32(item.value.ToString());
                        }
                    }
                    // resource picks the data source. WEB copies the detail of an earlier
                    // subscription transaction. PEL rebuilds the data from a recurring charge. Any
                    // other value is rejected.
                    if (resource == "WEB")
                    {
                        // The WEB path needs the reference of an earlier subscription transaction,
                        // because both the detail values and the token are copied from it.
                        if (idSubscription == "")
                        {
                            throw new Exception("subscripción vacia  para la transaccion requestID:" + requestId + "cdgimnasio:" + cdgimnasio);
                        }
                        NorriVo.Core.DAL.PEL_TransaccionDetalle _tranDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
                        NorriVo.Core.BLL.PEL_TransaccionesBll _tranBLL = new NorriVo.Core.BLL.PEL_TransaccionesBll();

                        NorriVo.Core.DAL.PEL_Transaccion _tran = new NorriVo.Core.DAL.PEL_Transaccion();


                        dp = new AppCode.Pagos.DatosPago();
                        // The detail supplies the amounts, plan, branch, start date and client.
                        // The parent transaction, read through GetTransactionByReferenciaused,
                        // supplies only the token reused by the new record.
                        _tranDet = _tranBLL.GetTransactionDetalleByReferencia(idSubscription, cdgimnasio);
                        _tran = _tranBLL.GetTransactionByReferenciaused(idSubscription, cdgimnasio);

                        if (_tranDet != null)
                        {
                            dp.cdgimnasio = cdgimnasio;
                            // The rebuilt record takes the notice's reference, not the
                            // subscription's, so later lookups by the notice reference find it.
                            dp.reference = reference;
                            // The branch comes from the stored detail and not from idBranch in the
                            // URL. This same branch also selects the commerce data in
                            // saveTransactionPending.
                            dp.idBranch = _tranDet.det_intIdSucursal;
                            // 2 marks the payment as recurring, which also selects the commerce
                            // data in saveTransactionPending.
                            dp.automaticDebit = 2;
                            dp.value_CI = _tranDet.det_dcmValor_CI;
                            dp.value_SI = _tranDet.det_dcmValor_SI;
                            dp.valueAdi_CI = _tranDet.det_dcmValorAdi_CI;
                            dp.valueAdi_SI = _tranDet.det_dcmValorAdi_SI;
                            dp.initDate = _tranDet.det_dtmFechaInicio;
                            dp.idPlan = _tranDet.det_intIdPlan;
                            dp.referredCode = _tranDet.det_strCodigoReferido;
                            dp.aggreementCode = _tranDet.det_strCodigoConvenio;
                            dp.idClient = _tranDet.det_strIdentificacion;
                            Identificacion = _tranDet.det_strIdentificacion;
                            dp.namePLan = _tranDet.det_strNombrePlan;
                            dp.nameBranch = _tranDet.det_strNombreSucursal;
                            // Of the gateway's answer, only the payment description is copied on
                            // this path. It is later stored as the detail's purchase type.
                            dp.description = res.request.payment.description;
                            dp.token = _tran.tran_strTokenUtilizado;
                            // Nullable admin values default to 0 here, so DatosPago never carries
                            // nulls for them on this path.
                            dp.cashingAdminId = _tranDet.det_intAdminCashingId == null ? 0 : Convert.ToInt32(_tranDet.det_intAdminCashingId);
                            dp.cashingAdminCI = _tranDet.det_dcmValorAdmin_CI == null ? 0 : Convert.ToInt32(_tranDet.det_dcmValorAdmin_CI);
                            dp.cashingAdminSI = _tranDet.det_dcmValorAdmin_SI == null ? 0 : Convert.ToInt32(_tranDet.det_dcmValorAdmin_SI);
                        }
                        else
                        {
                            throw new Exception("No se encontró transacción de subcripción" + idSubscription);
                        }
                    }
                    else if (resource == "PEL")
                    {
                        dp = new AppCode.Pagos.DatosPago();
                        // The referral and agreement codes are passed as empty strings, so a
                        // record rebuilt through PEL always has neither.
                        dp = asignarDatosPel(cobroRecID, cdgimnasio, reference, "", "", res.request.payment.description);
                        // Identificacion is set only after asignarDatosPel returns, so a failure
                        // inside it is logged without a client id.
                        Identificacion = dp.idClient;
                    }
                    else
                    {
                        // An empty resource, which is what a missing resource keyword leaves, also
                        // ends here.
                        throw new Exception("Recurso no válido");
                    }
                    
                    // saveTransactionPending either returns true or throws, so its result needs no
                    // check. A failed insert reaches the catch below as an exception.
                    saveTransactionPending(requestId, dp, rutaErorres);
                }
                else
                {
                    throw new Exception("Respuesta null ref:" + reference + " idRequest:" + requestId);
                }
            }
            catch (Exception e)
            {
                registrarFallo(cdgimnasio, sucursal, Identificacion, dataReceived, paymentGatewayID, paymentGatewayName, e.Message);
            }
        }

        /// <summary>
        /// This writes a failure to the failure log with the gym, branch and gateway data at hand, and
        /// emails it.
        /// </summary>
        private static void registrarFallo(int? cdgimnasio, int? sucursal, string clientID, string dataReceived, int? paymentGatewayID, string paymentGatewayName, string descripcion)
        {
            // The nullable gym, branch and gateway ids are stored as given, so a failure that
            // happens before they are resolved is logged with nulls.
            NorriVo.Core.BLL.LogFailedResponseTransactionBll logBll = new Core.BLL.LogFailedResponseTransactionBll();
            NorriVo.Core.Entidades.eLogFailedResponseTransaction log = new NorriVo.Core.Entidades.eLogFailedResponseTransaction();

            log.cdgimnasio = cdgimnasio;
            log.branchID = sucursal;
            log.clientID = clientID;
            log.dataReceived = dataReceived;
            log.date = DateTime.Now;
            log.description = descripcion;
            log.paymenGatewayID = paymentGatewayID;
            log.paymentGatewayName = paymentGatewayName;

            // The log returned by insertLog replaces the local one, and the email is built from
            // that returned object.
            log = logBll.insertLog(log);

            AppCode.Funciones fun = new AppCode.Funciones();
            // registrarFallo has no try block of its own, so an exception from the insert or the
            // email leaves the catch block that called it.
            fun.sendMailFailedPaymentGatewayPost(log);
        }

        /// <summary>
        /// This saves a PENDIENTE transaction and its detail, built from DatosPago and the gym's
        /// commerce data for that payment method.
        /// </summary>
        private static bool saveTransactionPending(int requestID, AppCode.Pagos.DatosPago dp, string rutaErorres)
        {
            string TipoPago = "";
            // Both callers build DatosPago with automaticDebit 2, so this yields RECURRENTE.
            // Values outside 1 to 3 leave TipoPago empty.
            switch (dp.automaticDebit)
            {
                case 1:
                    TipoPago = "UNICO";
                    break;
                case 2:
                    TipoPago = "RECURRENTE";
                    break;
                case 3:
                    TipoPago = "DEBITO A TU CUENTA";
                    break;
            }

            // dL writes into the error folder passed down from processTransaction. Here it is used
            // only when the payment log fails to save.
            AppCode.Funciones objMetodos = new AppCode.Funciones();
            Errores.dLogs dL = new Errores.dLogs(rutaErorres);
            NorriVo.Core.BLL.DataCommerceBll DataCommerceBll = new NorriVo.Core.BLL.DataCommerceBll();
            NorriVo.Core.Entidades.eDataCommerce eDataCommerce = new NorriVo.Core.Entidades.eDataCommerce();
            // The commerce data is chosen by gym, branch and payment method, with automaticDebit
            // passed as the payment method. The transactional key copied from it below is the one
            // generationSignature uses to verify later notices for this reference.
            eDataCommerce = DataCommerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            NorriVo.Core.DAL.PEL_Transaccion tran = new NorriVo.Core.DAL.PEL_Transaccion();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            // The value is an int already, so the numeric check normally passes. The fallback of 1
            // applies only if IsNumeric2 rejects it.
            tran.tran_intTransactionId = objMetodos.IsNumeric2(requestID.ToString()) == true ? Convert.ToInt32(requestID) : 1;  
            tran.strTransactionId = (requestID.ToString());
            tran.tran_modificado = 1;
            // A rebuilt record is saved as PENDIENTE with tran_bitUsada false. Its state is one of
            // those processTransaction accepts, so a later notice for the same reference passes
            // that state check.
            tran.tran_strEstado = "PENDIENTE";
            tran.tran_strReferencia = dp.reference;
            tran.tran_strTipoPago = TipoPago;
            tran.tran_Identificador = eDataCommerce.identifier;
            tran.tran_LlaveTransaccional = eDataCommerce.transactionalKey;
            // Fields that describe how the payment was made, such as the MD5 key, franchise,
            // payment method, bank, reason and currency, start as empty strings rather than null.
            tran.tran_LlaveMD5 = "";
            tran.MerchantID = eDataCommerce.merchantID;
            tran.AccountID = eDataCommerce.accountID;
            tran.PaymentMethodID = eDataCommerce.paymentMethodID;
            tran.tran_strAutorizacion_CUS = "";
            tran.tran_strCodigoFranquicia = "";
            tran.tran_strMedioPago = "";
            tran.tran_strNombreBanco = "";
            tran.tran_strReasonCode = "";
            tran.tran_strReasonText = "";
            tran.tran_strTipoMoneda = "";
            tran.tran_strTokenUtilizado = dp.token;
            // The gateway lookup result is dereferenced directly. For the gym that
            // processTransaction passes down, that method has already confirmed a gateway exists
            // before this point.
            tran.tran_PaymentGatewayId = objMetodos.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            NorriVo.Core.DAL.PEL_TransaccionDetalle traDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            traDet.cdgimnasio = dp.cdgimnasio;
            traDet.det_dcmValor_CI = dp.value_CI;
            traDet.det_dcmValor_SI = dp.value_SI;
            traDet.det_dcmValorAdi_CI = dp.valueAdi_CI;
            traDet.det_dcmValorAdi_SI = dp.valueAdi_SI;
            traDet.det_dtmFechaInicio = dp.initDate;
            traDet.det_intIdPlan = dp.idPlan;
            traDet.det_intIdSucursal = dp.idBranch;
            traDet.det_modificado = 1;
            traDet.det_strCodigoReferido = dp.referredCode;
            traDet.det_strCodigoConvenio = dp.aggreementCode;
            // A numeric id is stored as given. Otherwise the client is resolved by the identifi
            // string and its cli_identifi is stored, falling back to the raw trimmed value when no
            // client matches.
            if (objMetodos.IsNumeric(dp.idClient.Trim()))
            {
                traDet.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();
                NorriVo.Core.BLL.ClientesBll clientesBLL2 = new NorriVo.Core.BLL.ClientesBll();
                cliente = clientesBLL2.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cliente != null)
                {
                    traDet.det_strIdentificacion = cliente.cli_identifi.ToString().Trim();
                }
                else
                {
                    traDet.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            // The membership identification is always empty on rebuilt details.
            traDet.det_strIdentificacionMemb = "";
            traDet.det_strNombrePlan = dp.namePLan;
            traDet.det_strNombreSucursal = dp.nameBranch;
            traDet.det_strTipoCompra = dp.description;
            traDet.FK_strReferencia = dp.reference;
            // Both the WEB path and asignarDatosPel set all three admin values, so these
            // assignments receive values rather than null from those builders.
            traDet.det_intAdminCashingId = dp.cashingAdminId == null ? (int?)null : Convert.ToInt32(dp.cashingAdminId);
            traDet.det_dcmValorAdmin_CI = dp.cashingAdminCI == null ? (decimal?)null : Convert.ToDecimal(dp.cashingAdminCI);
            traDet.det_dcmValorAdmin_SI = dp.cashingAdminSI == null ? (decimal?)null : Convert.ToDecimal(dp.cashingAdminSI);

            NorriVo.Core.BLL.PEL_TransaccionesBll objB_PEL_T = new NorriVo.Core.BLL.PEL_TransaccionesBll();
            // The transaction and its detail are inserted together in a single call. A false
            // result turns into the exception in the else branch.
            if (objB_PEL_T.InsertTransaction(tran, traDet))
            {
                NorriVo.Core.BLL.LogPagosBll logPagosBll = new NorriVo.Core.BLL.LogPagosBll();
                // If the payment log fails to save, that is only written to the error file. The
                // transaction is already inserted, and true is still returned.
                if (logPagosBll.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio) != 1)
                {
                    dL.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // This is caught by processTransactionApproved, which logs it and sends the
                // failure email.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }
        }

        /// <summary>
        /// This builds payment data for a recurring charge from the client's last plan. It throws
        /// when the charge, plan, branch, last plan, client or token is missing.
        /// </summary>
        private static AppCode.Pagos.DatosPago asignarDatosPel(int cobroID, int cdgimnasio, string reference, string codeReferred, string codeAggrement, string description)
        {
            NorriVo.Core.DAL.PEL_CobrosRecurrentes _objE_cr = new NorriVo.Core.DAL.PEL_CobrosRecurrentes();
            NorriVo.Core.BLL.PEL_CobrosRecurrentesBll _objB_cr = new NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();
            AppCode.Pagos.DatosPago dp = new AppCode.Pagos.DatosPago();
            // cobroID comes from the gateway's cobroID field. Everything else here is derived from
            // the stored recurring-charge record.
            _objE_cr = _objB_cr.GetCobroByid(cobroID);
            if (_objE_cr != null)
            {
                // The plan and branch ids come from the recurring charge, not from the gateway's
                // branch and plan fields.
                int idPlan = _objE_cr.cr_intIdPlan;
                int idSucursal = _objE_cr.cr_intIdSucursal;
                // GetPlan, GetSucursal, GetUltimoPlan, GetCliente and GetToken each throw when
                // their record is missing, so once these lines finish, all five records are
                // present.
                NorriVo.Core.DAL.gim_planes plan = GetPlan(idPlan, cdgimnasio);
                NorriVo.Core.DAL.gim_sucursales sucursales = GetSucursal(idSucursal, cdgimnasio);
                // A previous plan is required, because its expiry sets the start date and its
                // branch is used for pricing.
                NorriVo.Core.DAL.gim_planes_usuario plan_ultimo = GetUltimoPlan(_objE_cr.cr_strIdentificacion, cdgimnasio);
                NorriVo.Core.DAL.gim_clientes cliente = GetCliente(_objE_cr.cr_strIdentificacion, cdgimnasio);
                // The token is looked up only to confirm that it exists; missing tokens abort the
                // recurrence.
                NorriVo.Core.DAL.PEL_Tokens token = GetToken(_objE_cr.FK_strTokenUtilizado, cdgimnasio, _objE_cr.cr_strIdentificacion);

                // objMetodos is a DatosPago used only for its value-calculation methods. The dp
                // that is returned is a separate instance built further down.
                List<decimal> valores = new List<decimal>();
                AppCode.Pagos.DatosPago objMetodos = new AppCode.Pagos.DatosPago();

                NorriVo.Core.DAL.gim_clientes cli = new NorriVo.Core.DAL.gim_clientes();
                NorriVo.Core.BLL.ClientesBll clibll = new NorriVo.Core.BLL.ClientesBll();
                // The client is loaded again here through GetClienteByIdentificacionYGym, and only
                // this copy decides the subgroup and supplies cli_identifi for pricing.
                cli = clibll.GetClienteByIdentificacionYGym(_objE_cr.cr_strIdentificacion, cdgimnasio);
                int cli_cod_subgrup = 0;
                if (cli != null)
                {
                    // A null subgroup becomes 0, and 0 selects the undiscounted calculation.
                    cli_cod_subgrup = Convert.ToInt32(((cli.cli_intcodigo_subgrupo == null) ? 0 : cli.cli_intcodigo_subgrupo));
                }
                // Clients in a subgroup get discounted values. Everyone else, including clients
                // not found by this lookup, goes through plain calcularValores.
                if (cli_cod_subgrup != 0)
                {
                    // Prices are calculated for the charge's plan but at the branch of the
                    // client's last plan. Both calls pass 0 as the third argument.
                    valores = objMetodos.calcularValoresConDescuento(plan.pla_codigo, plan_ultimo.plusu_sucursal,
                                               0, cli_cod_subgrup, cdgimnasio, cli.cli_identifi);
                }
                else
                {
                    valores = objMetodos.calcularValores(plan.pla_codigo, plan_ultimo.plusu_sucursal, 0, cdgimnasio, cli.cli_identifi);
                }
                
                // A null result from either calculation aborts the rebuild with this message.
                // processTransactionApproved logs it.
                if (valores == null)
                    throw new Exception("No se pudo realizar el calculo de los valores");

                NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new NorriVo.Core.BLL.GimnasioBll();
                NorriVo.Core.DAL.gim_gimnasio gymenpresa = new NorriVo.Core.DAL.gim_gimnasio();
                // The gym settings are loaded through the gym id of the client returned by
                // GetCliente.
                gymenpresa = gimnasioBLL.GetGymById(cliente.cdgimnasio);
                dp = new AppCode.Pagos.DatosPago();
                dp.cdgimnasio = cdgimnasio;
                dp.reference = reference.ToString();
                dp.idBranch = idSucursal;
                dp.automaticDebit = 2;
                // The order of valores is fixed: [0] base without tax, [1] base with tax, [2]
                // additional without tax, [3] additional with tax, [4] cashing admin id, [5] admin
                // without tax, [6] admin with tax. The list needs at least seven entries.
                dp.value_CI = valores[1];
                dp.value_SI = valores[0];
                dp.valueAdi_CI = valores[3];
                dp.valueAdi_SI = valores[2];
                // The cashing admin id is carried inside the decimal list and converted back to an
                // int here.
                dp.cashingAdminId = Convert.ToInt32(valores[4]);
                dp.cashingAdminSI = valores[5];
                dp.cashingAdminCI = valores[6];
                // The new plan starts either on the last plan's expiry day or on the day after it,
                // depending on the gym setting.
                if (gymenpresa.gim_ConservaIgualFechaInicio == true)
                {
                    // If the expiry date is null, Convert.ToDateTime gives DateTime.MinValue here.
                    dp.initDate = Convert.ToDateTime(plan_ultimo.plusu_fecha_vcto);
                }
                else
                {
                    // For example, a last plan that expires on the 10th starts the new plan on the
                    // 11th here, and on the 10th when the gym keeps the same start date.
                    dp.initDate = Convert.ToDateTime(plan_ultimo.plusu_fecha_vcto).AddDays(1);
                }
                dp.idPlan = idPlan;
                dp.referredCode = codeReferred;
                dp.aggreementCode = codeAggrement;
                dp.idClient = _objE_cr.cr_strIdentificacion;
                dp.namePLan = plan.pla_descripc;
                dp.nameBranch = sucursales.suc_strNombre;
                dp.description = description;
            }
            else
            {
                throw new Exception("No se encontró cobro recurrente");
            }
            return dp;
        }

        /// <summary>
        /// Each of these lookups throws with a descriptive message instead of returning null.
        /// </summary>
        private static NorriVo.Core.DAL.gim_planes GetPlan(int IdPlan, int cdgimnasio)
        {
            NorriVo.Core.BLL.PlanesBll PlanesBL = new NorriVo.Core.BLL.PlanesBll();
            NorriVo.Core.DAL.gim_planes planes = new NorriVo.Core.DAL.gim_planes();
            planes = PlanesBL.GetPlanByIdPlan(IdPlan, cdgimnasio);
            if (planes == null)
                throw new Exception("No existe el plan: " + IdPlan + ". No se puede continuar con esta recurrencia.");
            return planes;
        }

        /// <summary>
        /// The branch is needed for its name, which is stored in the rebuilt detail and later
        /// appears in the contract email.
        /// </summary>
        private static NorriVo.Core.DAL.gim_sucursales GetSucursal(int IdSucursal, int cdgimnasio)
        {
            NorriVo.Core.BLL.SucursalesBll gimSucursalesBL = new NorriVo.Core.BLL.SucursalesBll();
            NorriVo.Core.DAL.gim_sucursales Sucursal = new NorriVo.Core.DAL.gim_sucursales();
            Sucursal = gimSucursalesBL.GetSucursalById(IdSucursal, cdgimnasio);
            if (Sucursal == null)
                throw new Exception("No existe la sucursal: " + IdSucursal + ". No se puede continuar con esta recurrencia.");
            return Sucursal;
        }

        private static NorriVo.Core.DAL.gim_planes_usuario GetUltimoPlan(string Identificacion, int cdgimnasio)
        {
            NorriVo.Core.BLL.PlanesUsuarioBll gimPlanesUsuarioBLL = new NorriVo.Core.BLL.PlanesUsuarioBll();
            NorriVo.Core.DAL.gim_planes_usuario planes_usuario = new NorriVo.Core.DAL.gim_planes_usuario();
            planes_usuario = gimPlanesUsuarioBLL.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
            if (planes_usuario == null)
                throw new Exception("El cliente: " + Identificacion + " no tiene una factura previa. No se puede continuar con esta recurrencia.");
            return planes_usuario;
        }

        /// <summary>
        /// The client is needed for its gym id, which asignarDatosPel uses to load the gym settings
        /// for the start date.
        /// </summary>
        private static NorriVo.Core.DAL.gim_clientes GetCliente(string Identificacion, int cdgimnasio)
        {
            NorriVo.Core.BLL.ClientesBll gimClienteBLL = new NorriVo.Core.BLL.ClientesBll();
            NorriVo.Core.DAL.gim_clientes gim_clientes = new NorriVo.Core.DAL.gim_clientes();
            gim_clientes = gimClienteBLL.GetClienteByIdentificacion(Identificacion, cdgimnasio);
            if (gim_clientes == null)
                throw new Exception("El cliente: " + Identificacion + " no existe. No se puede continuar con esta recurrencia.");
            return gim_clientes;
        }

        /// <summary>
        /// The token has to match the token id, the client identification and the gym together.
        /// </summary>
        private static NorriVo.Core.DAL.PEL_Tokens GetToken(string TokenId, int cdgimnasio, string identificacion)
        {
            NorriVo.Core.BLL.PEL_TokenBll tokenBLL = new NorriVo.Core.BLL.PEL_TokenBll();
            NorriVo.Core.DAL.PEL_Tokens token = new NorriVo.Core.DAL.PEL_Tokens();
            token = tokenBLL.GetTokenByIdAndIdentifiAndGym(TokenId, identificacion, cdgimnasio);
            if (token == null)
                throw new Exception("El token: " + TokenId + " no existe. No se puede continuar con esta recurrencia.");
            return token;
        }
        #endregion


        /// <summary>
        /// This inserts the invoice, records the registration step, and emails the contract link.
        /// It returns true or throws.
        /// </summary>
        private static bool generarFactura(NorriVo.Core.DAL.PEL_Transaccion Tran, NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet)
        {
            AppCode.EnvioMail _Email = new AppCode.EnvioMail();
            NorriVo.Core.BLL.PasosRegistroBll _objB_PasosR = new NorriVo.Core.BLL.PasosRegistroBll(Tran.cdgimnasio);
            NorriVo.Core.Entidades.eDataToDownloadContract _dataToContract = new NorriVo.Core.Entidades.eDataToDownloadContract();
            NorriVo.Core.BLL.PlanesUsuarioBll _objB_PlanesUsu = new NorriVo.Core.BLL.PlanesUsuarioBll();
            NorriVo.Core.BLL.DetalleFacturaBll _objB_DetalleF = new NorriVo.Core.BLL.DetalleFacturaBll();

            NorriVo.Core.DAL.gim_clientes _objE_cliente = new NorriVo.Core.DAL.gim_clientes();
            NorriVo.Core.BLL.ClientesBll _objB_cliente = new NorriVo.Core.BLL.ClientesBll();
            // The client is first looked up by the detail's identification within the
            // transaction's gym.
            _objE_cliente = _objB_cliente.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
            //si no se encuentra con la identificación se busca con la identifi
            if (_objE_cliente == null)
            {
                // If the client is found only through the identifi string, the detail's
                // identification is replaced with cli_identifi. All later lookups, the invoice and
                // the contract link then use that value.
                _objE_cliente = _objB_cliente.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                // If neither lookup finds the client, _objE_cliente is null and this line throws.
                // mensajeOK logs that failure and returns its own failure message.
                TranDet.det_strIdentificacion = _objE_cliente.cli_identifi;
            }
            NorriVo.Core.DAL.gim_gimnasio _objE_gimnasio = new NorriVo.Core.DAL.gim_gimnasio();
            NorriVo.Core.BLL.GimnasioBll _objB_gimnasio = new NorriVo.Core.BLL.GimnasioBll();
            // The gym is loaded by the detail's gym id. It supplies only the gym name, which is
            // used in the email subject.
            _objE_gimnasio = _objB_gimnasio.GetGymById(TranDet.cdgimnasio);

            NorriVo.Core.BLL.PlanesBll _objB_plan = new NorriVo.Core.BLL.PlanesBll(Tran.cdgimnasio);
            NorriVo.Core.DAL.gim_planes plan = new NorriVo.Core.DAL.gim_planes();
            // The plan is needed for pla_permitir_simultaneos, which insertarFactura stores on the
            // invoice.
            plan = _objB_plan.GetPlanByIdPlan(TranDet.det_intIdPlan, Tran.cdgimnasio);

            DateTime Fecha_Inicio = DateTime.Now;


            // insertarFactura throws instead of returning false, so a failed invoice surfaces as
            // an exception to mensajeOK, not through the else branch.
            if (insertarFactura(Tran, TranDet, _objE_cliente.cli_mail, plan.pla_permitir_simultaneos))
            {
                // Records a registration step for the client's email address, passing the value 6
                // and the path of the main client page for this gym.
                _objB_PasosR.InsertarPaso1(_objE_cliente.cli_mail, Tran.cdgimnasio, 6, "~/Cliente/Principal/Principal.aspx?id=" + Tran.cdgimnasio);

                // GetIdClient never throws. It returns either the trimmed detail identification or
                // the cli_identifi of the matching client.
                String idClient = GetIdClient(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                // This invoice id is used in the contract data lookup, the download link, the
                // contract email and the email log.
                int lastInvoice = _objB_DetalleF.GetLastInvoice(TranDet.FK_strReferencia, Tran.cdgimnasio, idClient);

                String contract = String.Empty;
                String _tipo_plan = String.Empty;
                // The contract text and plan type default to empty strings, and the inscription
                // value defaults to the text "0". Each is replaced only by a non-null value from
                // the contract data, and the inscription value also has to be non-empty.
                String _valor_inscripcion = "0";

                // When no contract data is found, the email still goes out with the defaults
                // above.
                _dataToContract = _objB_PlanesUsu.GetDataContract(Tran.cdgimnasio, TranDet.det_intIdSucursal, lastInvoice, idClient);
                if (_dataToContract != null)
                {
                    if (_dataToContract.contract != null)
                    {
                        contract = _dataToContract.contract;
                    }
                    if (_dataToContract.planType != null)
                    {
                        _tipo_plan = _dataToContract.planType;
                    }
                    if (_dataToContract.inscriptionValue != null)
                    {
                        if (_dataToContract.inscriptionValue.ToString() != "")
                        {
                            _valor_inscripcion = _dataToContract.inscriptionValue.ToString();
                        }
                    }
                }
                HttpRequest _Request = HttpContext.Current.Request;
                string DirApp = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();

                // The contract link is built from the authority and application path of the
                // current notice request, so it points at whichever host received the notice.
                string _strLinkContrato = DirApp + "/Cliente/HistoriaClinica/DownloadContract.aspx?id=" + Tran.cdgimnasio + "&branchId=" + TranDet.det_intIdSucursal + "&clientId=" + idClient + "&invoiceId=" + lastInvoice;
                string link = "<a href=\"" + _strLinkContrato.ToString().Trim() + "\">Contrato PDF</a>";

                NorriVo.Core.BLL.ContratoBll _objB_Contrato = new NorriVo.Core.BLL.ContratoBll();

                // An email log entry is written only when sendMailContract reports success.
                if (_objB_Contrato.sendMailContract(_objE_cliente.cli_nombres + " " + _objE_cliente.cli_primer_apellido + " " + _objE_cliente.cli_segundo_apellido,
                    _objE_cliente.cli_mail, TranDet.det_strNombreSucursal, TranDet.det_strNombrePlan, TranDet.det_dtmFechaInicio.ToString("yyyy/MM/dd"), contract, _tipo_plan, _valor_inscripcion,
                    _objE_cliente.cli_mail, _objE_cliente.cli_identifi, Tran.cdgimnasio, TranDet.det_intIdSucursal, lastInvoice, _objE_gimnasio.gim_nombre_gimnasio + " - Pago Exitoso "))
                {
                    NorriVo.Core.Helpers.LogEmailSendingHelper logEmailSend = new NorriVo.Core.Helpers.LogEmailSendingHelper();
                    logEmailSend.InsertLogEmailSending(TranDet.cdgimnasio, TranDet.det_intIdSucursal, lastInvoice, _objE_cliente.cli_identifi, "Pago Exitoso Web",
                                            TranDet.det_intIdPlan, _objE_cliente.cli_mail);
                }


            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }
            return true;
        }


        /// <summary>
        /// This fills the invoice from the transaction and its detail, applies the permanence flags
        /// and the electronic-invoicing flag, and inserts it.
        /// </summary>
        private static bool insertarFactura(NorriVo.Core.DAL.PEL_Transaccion Tran, NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, string Usuario, bool PlanSimultaneo)
        {
            NorriVo.Core.BLL.PlanesUsuarioBll PlanesUsuarioBll = new NorriVo.Core.BLL.PlanesUsuarioBll();
            NorriVo.Core.BLL.PEL_TransaccionesBll _objB_PEL_T = new NorriVo.Core.BLL.PEL_TransaccionesBll();
            NorriVo.Core.Entidades.eFactura eFactura = new Core.Entidades.eFactura();
            NorriVo.Core.Entidades.eFactura factura = new Core.Entidades.eFactura();
            eFactura.cdgimnasio = Tran.cdgimnasio;
            eFactura.IdPlan = TranDet.det_intIdPlan;
            eFactura.IdSucursal = TranDet.det_intIdSucursal;
            eFactura.Identificacion = TranDet.det_strIdentificacion;
            // For records rebuilt by saveTransactionPending, tran_strMedioPago is an empty string,
            // so those invoices get an empty payment method.
            eFactura.FormaPago = Tran.tran_strMedioPago;
            eFactura.Valor_SI = TranDet.det_dcmValor_SI;
            eFactura.Valor_CI = TranDet.det_dcmValor_CI;
            eFactura.ValorAdi_SI = TranDet.det_dcmValorAdi_SI;
            eFactura.ValorAdi_CI = TranDet.det_dcmValorAdi_CI;
            eFactura.FechaInicio = TranDet.det_dtmFechaInicio;
            eFactura.ReferenciaPagoWeb = Tran.tran_strReferencia;
            // cdgimnasio is assigned twice, first from the transaction and then from the detail.
            // The detail's value is the one that stays.
            eFactura.cdgimnasio = TranDet.cdgimnasio;
            // Null admin values are stored on the invoice as 0.
            eFactura.cashingAdminId = Convert.ToInt32(TranDet.det_intAdminCashingId == null ? 0 : TranDet.det_intAdminCashingId);
            eFactura.cashingAdminCI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_CI == null ? 0 : TranDet.det_dcmValorAdmin_CI);
            eFactura.cashingAdminSI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_SI == null ? 0 : TranDet.det_dcmValorAdmin_SI);

            if (eFactura != null)
            {
                // GetFirstInvoice sets the two permanence flags on the same object and returns it,
                // so all the fields filled in above are kept.
                factura = GetFirstInvoice(TranDet, eFactura);
                eFactura = factura;
            }

            NorriVo.Core.BLL.EmpresasBll _objB_Empresas = new NorriVo.Core.BLL.EmpresasBll();
            NorriVo.Core.DAL.gim_sucursales SucEmpresa = new NorriVo.Core.DAL.gim_sucursales();
            // The branch record supplies the enterprise NIT for the lookup below and, for clients
            // without a city, the location data.
            SucEmpresa = _objB_Empresas.GetNitByIdSucursal(TranDet.det_intIdSucursal, Tran.cdgimnasio);
            NorriVo.Core.Entidades.eEnterprise enterpriseE = new NorriVo.Core.Entidades.eEnterprise();
            enterpriseE = _objB_Empresas.geteEnterprisewithoutscript(SucEmpresa.suc_strfkGimnasioNit, Tran.cdgimnasio);

            NorriVo.Core.BLL.ClientesBll GimClientesBll = new NorriVo.Core.BLL.ClientesBll(Tran.cdgimnasio);
            NorriVo.Core.DAL.gim_clientes objE_Cliente = new NorriVo.Core.DAL.gim_clientes();
            // This lookup uses the detail's identification, which generarFactura may already have
            // replaced with the client's cli_identifi.
            objE_Cliente = GimClientesBll.GetClienteByIdentificacion(TranDet.det_strIdentificacion, Tran.cdgimnasio);

            if (objE_Cliente != null)
            {
                // A client with no city, or city 0, inherits country, department and city from the
                // branch before the invoice is inserted.
                if (SucEmpresa != null && (objE_Cliente.cli_intCiudad == null || objE_Cliente.cli_intCiudad == 0))
                {
                    objE_Cliente.cli_intPais = SucEmpresa.suc_Pais;
                    objE_Cliente.cli_intDepartamento = SucEmpresa.suc_Departamento;
                    objE_Cliente.cli_intCiudad = SucEmpresa.suc_Ciudad;
                    GimClientesBll.UpdateCliente(objE_Cliente);
                }
            }

            if (enterpriseE.technologicalSupplierID != null)
            {
                // Electronic invoicing is on exactly when the enterprise has a technological
                // supplier ID.
                eFactura.isElectronicInvoicing = (enterpriseE.technologicalSupplierID == null ? 0 : 1) == 1 ? true : false;
            }
            else
            {
                eFactura.isElectronicInvoicing = false;
            }

            // PlanSimultaneo is the plan's pla_permitir_simultaneos, passed in from
            // generarFactura.
            eFactura.PlanSimultaneo = PlanSimultaneo;

            // This guard compares the stored status exactly, with no case folding, even though
            // mensajeOK upper-cases the status before its own checks.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" || Tran.tran_strEstado == "REJECTED" || Tran.tran_strEstado == "PENDIENTE")
            {
                // The client location update above has already been saved by the time this refusal
                // is thrown. mensajeOK logs the exception and returns its failure message.
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);
            }
            if (PlanesUsuarioBll.InsertFacturaEntity(eFactura))
            {
                // The used flag is set only in memory. The caller saves it with updateTransaction
                // after this returns true.
                Tran.tran_bitUsada = true;
                return true;
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }
        }

        /// <summary>
        /// This sets the first-invoice and update-previous flags according to the plan's permanence
        /// months.
        /// </summary>
        private static NorriVo.Core.Entidades.eFactura GetFirstInvoice(NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, NorriVo.Core.Entidades.eFactura fac)
        {
            NorriVo.Core.BLL.PlanesUsuarioBll planesUsuBLL = new NorriVo.Core.BLL.PlanesUsuarioBll();
            NorriVo.Core.BLL.ConfiguracionBll configBll = new NorriVo.Core.BLL.ConfiguracionBll(TranDet.cdgimnasio);
            NorriVo.Core.DAL.tblConfiguracion dcconfig = new NorriVo.Core.DAL.tblConfiguracion();

            NorriVo.Core.DAL.gim_planes gimPlan = new NorriVo.Core.DAL.gim_planes();
            NorriVo.Core.BLL.PlanesBll plBll = new NorriVo.Core.BLL.PlanesBll();

            bool firstInvoice = false;
            bool updateInvoices = false;
            int countPlan = 0;
            int count = 0;

            dcconfig = configBll.GetConfiguration(TranDet.cdgimnasio);

            // The permanence logic runs only when both the gym configuration and the plan enable
            // it. Otherwise both flags stay false.
            if (dcconfig != null && dcconfig.applyTermPlan != null)
            {
                if (Convert.ToBoolean(dcconfig.applyTermPlan))
                {
                    gimPlan = plBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                    if (gimPlan != null && gimPlan.pla_bitPermanencia != null)
                    {
                        if (Convert.ToBoolean(gimPlan.pla_bitPermanencia))
                        {//verifica permanencia

                            // A null number of permanence months counts as 0. For example, with
                            // countPlan 0 and a single earlier invoice, 0 - 1 = -1 ≤ 0, so the
                            // invoice is marked first and earlier invoices are flagged for update.
                            countPlan = Convert.ToInt32(gimPlan.pla_intMesesPermanencia == null ? 0 : gimPlan.pla_intMesesPermanencia);
                            // This counts the client's invoices for this plan in this gym, with
                            // "Quantity" passed as the first argument.
                            count = planesUsuBLL.GetQuantityInvoices("Quantity", TranDet.det_strIdentificacion, TranDet.det_intIdPlan, TranDet.cdgimnasio);

                            //no existe primera factura con este plan
                            if (count <= 0)
                            {
                                // When the plan has no earlier invoice, this one is marked as the
                                // first and updatePreviousInvoices stays false, since there is
                                // nothing earlier to update.
                                firstInvoice = true;
                            }
                            else
                            {//ya existe una factura con este plan
                                // Here is how the permanence rule works with a 12-month plan. With
                                // 5 previous invoices, 12 - 5 = 7 > 0, so this is not a first
                                // invoice. With 12 or more, the result is ≤ 0, so the invoice
                                // counts as first and the earlier invoices are flagged for update.
                                if (countPlan - count <= 0)
                                {//las facturas previas ya cumplen la permanencia, marca como primera factura
                                    firstInvoice = true;
                                    updateInvoices = true;
                                }
                                else
                                {
                                    firstInvoice = false;
                                }
                            }
                        }
                    }
                }
            }

            fac.firstInvoice = firstInvoice;
            fac.updatePreviousInvoices = updateInvoices;

            return fac;
        }

        /// <summary>
        /// Resolves the client id used for the last-invoice lookup, the contract data and the
        /// download link. For example, " 123 " comes back as "123" when IsNumeric3 accepts it.
        /// </summary>
        private static String GetIdClient(string clientId, int gymId)
        {
            try
            {
                Solnotra.NorriVo.AppCode.Funciones objMetodos = new Solnotra.NorriVo.AppCode.Funciones();
                // Numeric ids are returned trimmed. Non-numeric ones are mapped to the client's
                // cli_identifi when a client exists.
                if (objMetodos.IsNumeric3(clientId.Trim()))
                {
                    return clientId.Trim();
                }
                else
                {
                    NorriVo.Core.DAL.gim_clientes _objE_cliente = new NorriVo.Core.DAL.gim_clientes();
                    NorriVo.Core.BLL.ClientesBll _ojbB_cliente = new NorriVo.Core.BLL.ClientesBll();
                    _objE_cliente = _ojbB_cliente.GetClienteByIdentifiString(clientId.Trim(), gymId);
                    if (_objE_cliente != null)
                    {
                        return _objE_cliente.cli_identifi.ToString().Trim();
                    }
                    else
                    {
                        // The assignment changes only the local parameter. The trimmed value is
                        // what gets returned.
                        return clientId = clientId.Trim();
                    }
                }
            }
            catch (Exception e)
            {
                // Any lookup failure falls back to the trimmed input instead of propagating.
                return clientId.Trim();
            }
        }

        
    }


}
