/*
 * Receives Wompi payment-gateway event notifications as a JSON page method and checks each one by
 * recomputing its SHA-256 checksum. The checksum is built from the transaction id, status, amount
 * in cents, timestamp and the event secret stored for the gym and branch named in the query
 * string; the method then reconciles the local transaction record. When no record exists for the
 * notified reference, createTransaction and saveTransactionPending store a new PENDIENTE
 * transaction with its detail. When one exists, ActualizarTransaccion maps the gateway status to a
 * local state and, for approved payments, generarFactura, insertarFactura and GetFirstInvoice
 * create the invoice and mail the contract. Failures surface as exceptions that
 * processTransaction's catch logs and emails, then turns into a generic reply string; the helpers
 * share no fields and take everything as arguments, reading only the current HTTP request
 * directly.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode.Pagos;
using System.Threading.Tasks;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using NorriVo.Core;
// using Solnotra.NorriVo.AppCode.PaymentGateway_.Bancolombia;  (namespace not in the project; nothing here uses it)

namespace Solnotra.NorriVo
{
    public partial class ResponseTransacctionWompi : System.Web.UI.Page
    {
        /// <summary>
        /// Does nothing on load; the page does its work only through its static page methods.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// As an ASP.NET AJAX page method, the JSON body's top-level properties bind by name to the
        /// parameters, so the posted object must carry event, data, environment, signature,
        /// timestamp and sent_at. The keyword "event" needs the @ prefix to be a parameter name.
        /// Gym and branch come from the id and idBranch query-string values of the URL the
        /// notification is posted to. The method has no await, so the returned task is already
        /// complete when the method returns.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static async Task<string> processTransaction(
            string @event, 
            GeneralNotificacionesWompi data, 
            string environment, 
            SignatureWompi signature, 
            int? timestamp,
            string sent_at)
        {
            // Declared outside the try so the catch block can log whatever gym and branch were
            // parsed before the failure; the gateway id and name are never assigned in the try, so
            // the failure log always gets null and an empty string for them.
            int? cdgimnasio = null;
            int? sucursal = null;
            int? paymentGatewayID = null;
            string paymentGatewayName = "";
            try
            {
                // A missing id or idBranch makes ToString throw, and a non-numeric value makes
                // Convert.ToInt32 throw; both end in the catch block with the ids still null.
                cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
                sucursal = Convert.ToInt32(HttpContext.Current.Request.QueryString["idBranch"].ToString());

                int newCdgimnasio = 0;
                int newSucursal = 0;

                string secretoDeEventos = "";
                
                if (cdgimnasio != null)
                {
                    newCdgimnasio = Convert.ToInt32(cdgimnasio);
                }
                if (sucursal != null)
                {
                    newSucursal = Convert.ToInt32(sucursal);
                }

                eDataCommerce dataComerce = new eDataCommerce();
                DataCommerceBll dataBLL = new DataCommerceBll(newCdgimnasio);

                // Loads the gym-and-branch commerce settings for the gateway; a null result ends
                // the call with a reply message rather than an exception.
                dataComerce = dataBLL.getByGymBranchPaymentMethodWOMPI(newCdgimnasio, newSucursal);

                if (dataComerce != null)
                {
                    // The merchantID column of these settings holds the gateway's event secret,
                    // which is the key for the checksum below.
                    secretoDeEventos = dataComerce.merchantID;

                    if (secretoDeEventos != null && secretoDeEventos != "")
                    {
                        // Only a value containing "prod_events" or "test_events" is accepted as an
                        // event secret, so a gym configured with some other merchant value is
                        // refused before any hashing.
                        if (secretoDeEventos.Contains("prod_events") || secretoDeEventos.Contains("test_events"))
                        {

                            if (data != null)
                            {
                                // String concatenation of id, status and amount; a null amount
                                // adds nothing. For id "T1", status "APPROVED" and amount 150000
                                // this gives "T1APPROVED150000".
                                string concatenacion = (data.transaction.id + data.transaction.status + data.transaction.amount_in_cents);
                                // A missing or zero timestamp throws here, so it is logged and
                                // emailed through the catch block instead of being returned as a
                                // plain reply.
                                if (timestamp != null && timestamp != 0)
                                {
                                    string newConcatenacion = "";
                                    // Continuing the example, a timestamp of 1000 gives
                                    // "T1APPROVED1500001000" followed directly by the secret; this
                                    // exact order must match the gateway's checksum rule or every
                                    // notification fails the comparison below.
                                    newConcatenacion = concatenacion + timestamp.ToString() + secretoDeEventos;
                                    Autenticacion autenticacion = new Autenticacion();
                                    string SHA256 = "";
                                    SHA256 = autenticacion.GetSHA256(newConcatenacion);

                                    // Ordinal, case-sensitive string comparison, so the hash text
                                    // from GetSHA256 must use the same letter case as the posted
                                    // checksum. A null signature object throws and lands in the
                                    // catch block.
                                    if (SHA256 == signature.checksum)
                                    {
                                        // Blocks the request thread for five seconds before
                                        // anything is written or read; because the method never
                                        // awaits, the whole call takes at least this long.
                                        System.Threading.Thread.Sleep(5000);

                                        // Every authenticated notification is logged before
                                        // reconciliation, so the log row exists even when the
                                        // update or invoicing below throws.
                                        LogPostWompi logWompi = new LogPostWompi();
                                        LogPostWompiBll logWompiBLL = new LogPostWompiBll();

                                        logWompi.cdgimnasio = newCdgimnasio;
                                        logWompi.SucursalID = newSucursal;
                                        logWompi.statusW = data.transaction.status;
                                        logWompi.IdTranWompi = data.transaction.id;
                                        logWompi.Reference = data.transaction.reference;
                                        logWompi.payment_method_type = data.transaction.payment_method_type;
                                        logWompi.FechaCreation = DateTime.Now;
                                        logWompi.sent_at = sent_at;
                                        // customer_data must be present in the notification,
                                        // otherwise this throws and the call ends in the catch
                                        // block after no log row was inserted.
                                        logWompi.identificacion = data.transaction.customer_data.legal_id;
                                        logWompi.NombreCliente = data.transaction.customer_data.full_name;
                                        logWompi.JsonWompi = data.ToString();

                                        logWompiBLL.insert(logWompi);

                                        PEL_Transaccion Tran = new PEL_Transaccion();
                                        PEL_TransaccionDetalle TranDet = new PEL_TransaccionDetalle();

                                        PEL_TransaccionesBll TranBll = new PEL_TransaccionesBll(newCdgimnasio);

                                        string reference = "";
                                        reference = data.transaction.reference;

                                        // The header and the detail are looked up separately by
                                        // the gateway reference; together they decide between
                                        // creating and updating.
                                        Tran = TranBll.GetTransactionByReferencia(reference, newCdgimnasio);

                                        TranDet = TranBll.GetTransactionDetalleByReferencia(reference, newCdgimnasio);

                                        // A new record is created only when both lookups are
                                        // empty. If only the detail exists, ActualizarTransaccion
                                        // throws because the header is null, and the error reaches
                                        // the catch block.
                                        if (Tran == null && TranDet == null)
                                        {
                                            return createTransaction(newCdgimnasio, newSucursal, data, reference, sent_at);
                                        }
                                        else
                                        {
                                            string estado = "";
                                            // Returns APROBADA, PENDIENTE or RECHAZADA, with
                                            // VOIDED and any unknown gateway status also mapped to
                                            // RECHAZADA, and throws when a save or the invoice
                                            // fails.
                                            estado = ActualizarTransaccion(reference, Tran, newCdgimnasio, newSucursal, data);
                                            if (estado == "APROBADA")
                                            {
                                                // The approved reply names the client identification
                                                // from the detail fetched at the start of this
                                                // method.
                                                return "Se actualizo la Transacción con un estado: " + estado + " y generandole factura al cliente: " + TranDet.det_strIdentificacion;
                                            }
                                            else if (estado == "RECHAZADA")
                                            {
                                                return "Se actualizo la Transacción con un estado: " + estado;
                                            }
                                            else if (estado == "PENDIENTE")
                                            {
                                                return "Se actualizo la Transacción con un estado: " + estado;
                                            }
                                            else if (estado == "VOIDED")
                                            {
                                                return "Se actualizo la Transacción con un estado: " + estado;
                                            }
                                            else if (estado == "ERROR")
                                            {
                                                return "Se actualizo la Transacción con un estado: " + estado;
                                            }
                                            else
                                            {
                                                return "Algo salio mal al actualizar la transacción";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A checksum mismatch is answered with a reply string, not
                                        // an exception, so it is neither logged nor emailed.
                                        return"La petición no la Hizo WOMPI";
                                    }
                                }
                                else
                                {
                                    throw new Exception("No llego la propiedad timestamp en la entidad del json de Wompi");
                                }
                            }
                            else
                            {
                                throw new Exception("No llegaron datos en la entidad data del json de Wompi");
                            }
                        }
                        else
                        {
                            return "El secreto de eventos proporcionado no pertenece a la cuenta de Wompi configurada para ese Gimnasio";
                        }
                    }
                    else
                    {
                        return "No hay secreto de eventos de Wompi CONFIGURADOS en los Datos de comercio de NorriVo";
                    }
                }
                else
                {
                    return "No hay Datos de comercio configurados en NorriVo";
                }
            }
            catch (Exception ex)
            {
                // Every exception from this method and from the helpers it calls ends here: a
                // failure row is stored, a notification mail is sent from the stored row, and the
                // caller sees only a generic message.
                LogFailedResponseTransactionBll logBll = new LogFailedResponseTransactionBll();

                eLogFailedResponseTransaction log = new eLogFailedResponseTransaction();
                log.cdgimnasio = cdgimnasio;
                log.branchID = sucursal;
                log.clientID = "";
                // The received data is not stored and the client id is left empty, so the
                // exception message is the only detail the log keeps.
                log.dataReceived = null;
                log.date = DateTime.Now;
                log.description = ex.Message;
                log.paymenGatewayID = paymentGatewayID;
                log.paymentGatewayName = paymentGatewayName;

                // insertLog's result replaces the local entity, and that returned entity is what
                // the mail helper receives.
                log = logBll.insertLog(log);

                Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
                fun.sendMailFailedPaymentGatewayPost(log);

                return "No fue posible realizar la petición con Wompi";
            }
        }

        /// <summary>
        /// Recomputes the checksum from loose values using the same concatenation and secret as
        /// processTransaction. It returns either the hash or an error message in the same string,
        /// so a caller must tell the two apart by content. A call needs a current HTTP request
        /// carrying id and idBranch in its query string.
        /// </summary>
        public static string generarChecksumWompi(string id, string status, int? amount_in_cents, int? timestamp)
        {
            int? cdgimnasio = null;
            int? sucursal = null;
            // Inputs are checked in a fixed order and only the first failing one is reported; a
            // zero amount or timestamp counts as missing.
            if (id == "" || id == null)
            {
                return "No llego el id de la transaccion proporcionado por Wompi";
            }
            else if (status == "" || status == null)
            {
                return "No llego el status proporcionado por Wompi";
            }
            else if (amount_in_cents == null || amount_in_cents == 0)
            {
                return "No llego el monto de la Transacción proporcionado por Wompi";
            }
            else if (timestamp == null || timestamp == 0)
            {
                return "No llego el timestamp proporcionado por Wompi";
            }
            else
            {
                // Parsing happens only after the argument checks pass; a missing or non-numeric
                // query value throws here because this method has no try/catch.
                cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
                sucursal = Convert.ToInt32(HttpContext.Current.Request.QueryString["idBranch"].ToString());
                // Unlike processTransaction, a zero gym or branch id is refused here before any
                // commerce settings are read.
                if (cdgimnasio != null && sucursal != null && cdgimnasio != 0 && sucursal != 0)
                {
                    int newCdgimnasio = 0;
                    int newSucursal = 0;

                    string secretoDeEventos = "";
                    if (cdgimnasio != null)
                    {
                        newCdgimnasio = Convert.ToInt32(cdgimnasio);
                    }
                    if (sucursal != null)
                    {
                        newSucursal = Convert.ToInt32(sucursal);
                    }

                    eDataCommerce dataComerce = new eDataCommerce();
                    DataCommerceBll dataBLL = new DataCommerceBll(newCdgimnasio);

                    dataComerce = dataBLL.getByGymBranchPaymentMethodWOMPI(newCdgimnasio, newSucursal);
                    if (dataComerce != null)
                    {
                        secretoDeEventos = dataComerce.merchantID;

                        if (secretoDeEventos != null && secretoDeEventos != "")
                        {
                            // Same event-secret rule as processTransaction: the value must contain
                            // "prod_events" or "test_events".
                            if (secretoDeEventos.Contains("prod_events") || secretoDeEventos.Contains("test_events"))
                            {
                                string concatenacion = "";
                                // For id "T1", status "APPROVED", amount 150000 and timestamp 1000
                                // the hashed text is "T1APPROVED1500001000" followed by the
                                // secret.
                                concatenacion = id + status + amount_in_cents;

                                if (timestamp != null && timestamp != 0)
                                {
                                    string newConcatenacion = "";
                                    newConcatenacion = concatenacion + timestamp.ToString() + secretoDeEventos;
                                    Autenticacion autenticacion = new Autenticacion();
                                    string SHA256 = "";
                                    SHA256 = autenticacion.GetSHA256(newConcatenacion);

                                    return SHA256;
                                }
                                else
                                {
                                    return "No llego el timestamp proporcionado por Wompi";
                                }
                            }
                            else
                            {
                                return "El secreto de eventos proporcionado no pertenece a la cuenta de Wompi configurada para ese Gimnasio";
                            }
                        }
                        else
                        {
                            return "No hay secreto de eventos de Wompi CONFIGURADOS en los Datos de comercio de NorriVo";
                        }
                    }
                    else
                    {
                        return "No hay datos de comercio configurados para Wompi en Norrivo";
                    }
                }
                else
                {
                    return "No llego el cdgimnasio y la sucursal";
                }
            }
        }

        /// <summary>
        /// Called when the gateway reports a reference that has no local transaction. It stores a
        /// one-off PENDIENTE transaction carrying only the gym, branch, reference and amount, and
        /// returns a reply string. Exceptions from saveTransactionPending propagate to
        /// processTransaction's catch.
        /// </summary>
        public static string createTransaction(
            int newCdgimnasio,
            int newIdBrach,
            GeneralNotificacionesWompi data,
            string reference,
            string sent_at
        )
        {
            DatosPago datosPago = new DatosPago();
            string referenciaextractoBancolombia = "";
            PEL_TransaccionDetalle detalle = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll bll = new PEL_TransaccionesBll();
            PEL_Transaccion tran = new PEL_Transaccion();

            datosPago = new DatosPago();

            referenciaextractoBancolombia = reference;

            datosPago = new DatosPago();

            // Looks the reference up through GetTransactionByReferenciaused; a new record is built
            // only when this returns null, otherwise the reply quotes the found record's
            // reference.
            tran = bll.GetTransactionByReferenciaused(referenciaextractoBancolombia, newCdgimnasio);

            if (tran == null)
            {
                datosPago.cdgimnasio = newCdgimnasio;
                datosPago.reference = reference;
                datosPago.idBranch = newIdBrach;
                // Value 1 is turned into the payment type "UNICO" by saveTransactionPending, and
                // is also passed there as the payment-method argument when commerce settings are
                // loaded.
                datosPago.automaticDebit = 1;
                // The gateway amount is stored in cents unchanged as both value fields, so an
                // amount_in_cents of 150000 is saved as 150000, not 1500.
                datosPago.value_CI = data.transaction.amount_in_cents;
                datosPago.value_SI = data.transaction.amount_in_cents;
                datosPago.valueAdi_CI = 0;
                datosPago.valueAdi_SI = 0;
                datosPago.initDate = DateTime.Now;
                // Plan 0 and an empty client id are placeholders; the record links to no plan or
                // client until something else fills them in.
                datosPago.idPlan = 0;
                datosPago.referredCode = "";
                datosPago.aggreementCode = "";
                datosPago.idClient = "";
                datosPago.namePLan = "";
                datosPago.nameBranch = "";
                datosPago.description = "";
                datosPago.token = "";
                datosPago.cashingAdminId = 0;
                datosPago.cashingAdminCI = 0;
                datosPago.cashingAdminSI = 0;

                // saveTransactionPending either returns true or throws, so a normal return here
                // always produces the success reply.
                if (saveTransactionPending(datosPago, "Transacción Perdida por Wompi", data))
                {
                   return "Transacción perdida creada con exito";
                }
                else
                {
                    return "No se pudo crear la Transacción";
                }
            }
            else
            {
                return "No se encontro la transacción usada: " + tran.tran_strReferencia;
            }
        }

        /// <summary>
        /// Builds and inserts a PENDIENTE transaction header and detail from a DatosPago. It
        /// returns true on success and throws when the insert fails. A failed payment-log insert is
        /// only written to the error log named by rutaErorres and does not change the result.
        /// </summary>
        private static bool saveTransactionPending(DatosPago dp, string rutaErorres, GeneralNotificacionesWompi data)
        {
            string tipoPago = "";
            // Maps automaticDebit 1, 2 and 3 to the stored payment type; any other value leaves
            // the type empty.
            switch (dp.automaticDebit)
            {
                case 1:
                    tipoPago = "UNICO";
                    break;
                case 2:
                    tipoPago = "RECURRENTE";
                    break;
                case 3:
                    tipoPago = "DEBITO A TU CUENTA";
                    break;
                default:
                    break;
            }

            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();

            Errores.dLogs log = new Errores.dLogs(rutaErorres);
            DataCommerceBll bll = new DataCommerceBll();
            eDataCommerce ecomm = new eDataCommerce();
            // The commerce settings are read by gym, branch and automaticDebit, and their
            // identifier, transactional key, merchant, account and payment-method ids are copied
            // onto the transaction.
            ecomm = bll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            PEL_Transaccion trans = new PEL_Transaccion();
            trans.cdgimnasio = dp.cdgimnasio;
            // A new record starts unused with state PENDIENTE; ActualizarTransaccion later sets
            // the state from the gateway status and marks it used only after invoicing.
            trans.tran_bitUsada = false;
            trans.tran_dtmFecha = DateTime.Now;
            trans.tran_intTransactionId = 1;
            trans.strTransactionId = "";
            trans.tran_modificado = 1;
            trans.tran_strEstado = "PENDIENTE";
            trans.tran_strReferencia = dp.reference;
            trans.tran_strTipoPago = tipoPago;
            trans.tran_Identificador = ecomm.identifier;
            trans.tran_LlaveTransaccional = ecomm.transactionalKey;
            trans.tran_LlaveMD5 = "";
            trans.MerchantID = ecomm.merchantID;
            trans.AccountID = ecomm.accountID;
            trans.PaymentMethodID = ecomm.paymentMethodID;
            trans.tran_strAutorizacion_CUS = "";
            trans.tran_strCodigoFranquicia = "";
            trans.tran_strMedioPago = "";
            trans.tran_strNombreBanco = "";
            trans.tran_strReasonCode = "";
            trans.tran_strReasonText = "";
            trans.tran_strTipoMoneda = "";
            trans.tran_strTokenUtilizado = dp.token;
            // The gateway id comes from the gym's configured gateway, not from this notification.
            trans.tran_PaymentGatewayId = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle det = new PEL_TransaccionDetalle();
            det.cdgimnasio = dp.cdgimnasio;
            det.det_dcmValor_CI = dp.value_CI;
            det.det_dcmValor_SI = dp.value_SI;
            det.det_dcmValorAdi_CI = dp.valueAdi_CI;
            det.det_dcmValorAdi_SI = dp.valueAdi_SI;
            det.det_dtmFechaInicio = dp.initDate;
            det.det_intIdPlan = dp.idPlan;
            det.det_intIdSucursal = dp.idBranch;
            det.det_modificado = 1;
            det.det_strCodigoReferido = dp.referredCode;
            det.det_strCodigoConvenio = dp.aggreementCode;

            // A numeric client id is stored as is. Otherwise it is looked up as an identification
            // string and replaced by the client's cli_identifi when found, falling back to the
            // trimmed input.
            if (fun.IsNumeric(dp.idClient.Trim()))
            {
                det.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cliente = new gim_clientes();
                ClientesBll cliBLL = new ClientesBll();
                cliente = cliBLL.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cliente != null)
                {
                    det.det_strIdentificacion = cliente.cli_identifi.ToString().Trim();
                }
                else
                {
                    det.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            det.det_strIdentificacionMemb = "";
            det.det_strNombrePlan = dp.namePLan;
            det.det_strNombreSucursal = dp.nameBranch;
            det.det_strTipoCompra = dp.description;
            det.FK_strReferencia = dp.reference;
            det.det_intAdminCashingId = dp.cashingAdminId;
            det.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            det.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll insertTransaction = new PEL_TransaccionesBll();

            if (insertTransaction.InsertTransaction(trans, det))
            {
                LogPagosBll bll2 = new LogPagosBll();
                // Only a return value of exactly 1 from InsertLogPago counts as success; anything
                // else writes an error line and still lets the method return true.
                if (bll2.InsertLogPago(trans.tran_strReferencia, trans.cdgimnasio) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + trans.tran_strReferencia.ToString() + "");
                }
              
                return true;
            }
            else
            {
                // The exception text includes tran_intTransactionId, which is always 1 for records
                // built here.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + trans.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Applies a gateway status to an existing transaction. It re-reads the detail by the
        /// header's own reference, sets the local state and the gateway fields, saves, and for
        /// APPROVED also invoices and marks the record used. It returns the local state name and
        /// throws on any missing record or failed save.
        /// </summary>
        public static string ActualizarTransaccion(string reference, PEL_Transaccion Tran, int newCdgimnasio, int newSucursal, GeneralNotificacionesWompi data)
        {
            if (Tran != null)
            {
                //Consultamos los detalle que tiene la Transacción
                PEL_TransaccionDetalle TranDet = new PEL_TransaccionDetalle();
                PEL_TransaccionesBll TranBLL = new PEL_TransaccionesBll();

                // The detail is fetched again by the stored reference rather than taken from the
                // caller, so a missing detail makes this method throw even if the caller had
                // looked it up.
                TranDet = TranBLL.GetTransactionDetalleByReferencia(Tran.tran_strReferencia, newCdgimnasio);

                string estadoTran = "";
                if (TranDet != null)
                {
                    if (data.transaction.status == "APPROVED")
                    {
                        //Actualizamos la Transacción ==> estado APROBADA
                        estadoTran = "APROBADA";
                        
                        // All branches fill the same fields: the raw gateway status as reason
                        // text, the gateway transaction id as both authorization and reason code,
                        // and the payment method type as both franchise and currency.
                        Tran.tran_strEstado = estadoTran;
                        Tran.tran_strReasonText = data.transaction.status;
                        Tran.tran_intTransactionId = 1;
                        Tran.tran_strAutorizacion_CUS = data.transaction.id;
                        Tran.tran_strReasonCode = data.transaction.id;
                        Tran.tran_strCodigoFranquicia = data.transaction.payment_method_type;
                        Tran.tran_strTipoMoneda = data.transaction.payment_method_type;

                        // The approved state is saved before invoicing because insertarFactura
                        // refuses a transaction whose in-memory state is still PENDIENTE or a
                        // rejected state. If invoicing throws after this save, the stored row
                        // stays APROBADA without the used flag being saved.
                        if (TranBLL.updateTransaction(Tran))
                        {
                            //Generamos factura
                            if (generarFactura(Tran, TranDet))
                            {
                                // A second save is needed to persist the used flag once the
                                // invoice exists.
                                Tran.tran_bitUsada = true;
                                if (TranBLL.updateTransaction(Tran))
                                {
                                    return estadoTran;
                                }
                                else
                                {
                                    throw new Exception ("No se pudo actualizar el campo bit_usuda de la Transacción");
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo crear la factura");
                            }
                        }
                        else
                        {
                            throw new Exception("No se pudo actualizar el nuevo estado de la Transacción");
                        }

                    }
                    else if (data.transaction.status == "PENDING")
                    {
                        //Actualizamos la Transacción
                        estadoTran = "PENDIENTE";
                        
                        // A pending status only updates the record; no invoice is created.
                        Tran.tran_strEstado = estadoTran;
                        Tran.tran_strReasonText = data.transaction.status;
                        Tran.tran_intTransactionId = 1;
                        Tran.tran_strAutorizacion_CUS = data.transaction.id;
                        Tran.tran_strReasonCode = data.transaction.id;
                        Tran.tran_strCodigoFranquicia = data.transaction.payment_method_type;
                        Tran.tran_strTipoMoneda = data.transaction.payment_method_type;

                        if (TranBLL.updateTransaction(Tran))
                        {
                            return estadoTran;
                        }
                        else
                        {
                            throw new Exception("No se pudo actualizar el nuevo estado de la Transacción");
                        }
                    }
                    else if (data.transaction.status == "DECLINED")
                    {
                        //Actualizamos la Transacción
                        estadoTran = "RECHAZADA";
                        
                        Tran.tran_strEstado = estadoTran;
                        Tran.tran_strReasonText = data.transaction.status;
                        Tran.tran_intTransactionId = 1;
                        Tran.tran_strAutorizacion_CUS = data.transaction.id;
                        Tran.tran_strReasonCode = data.transaction.id;
                        Tran.tran_strCodigoFranquicia = data.transaction.payment_method_type;
                        Tran.tran_strTipoMoneda = data.transaction.payment_method_type;

                        if (TranBLL.updateTransaction(Tran))
                        {
                            return estadoTran;
                        }
                        else
                        {
                            throw new Exception("No se pudo actualizar el nuevo estado de la Transacción");
                        }
                    }
                    else if (data.transaction.status == "VOIDED")
                    {
                        //Actualizamos la Transacción
                        estadoTran = "RECHAZADA";
                        
                        // A voided payment is stored with the same RECHAZADA state as a declined
                        // one; only the reason text keeps the raw VOIDED status.
                        Tran.tran_strEstado = estadoTran;
                        Tran.tran_strReasonText = data.transaction.status;
                        Tran.tran_intTransactionId = 1;
                        Tran.tran_strAutorizacion_CUS = data.transaction.id;
                        Tran.tran_strReasonCode = data.transaction.id;
                        Tran.tran_strCodigoFranquicia = data.transaction.payment_method_type;
                        Tran.tran_strTipoMoneda = data.transaction.payment_method_type;

                        if (TranBLL.updateTransaction(Tran))
                        {
                            return estadoTran;
                        }
                        else
                        {
                            throw new Exception("No se pudo actualizar el nuevo estado de la Transacción");
                        }
                    }
                    else
                    {
                        //Actualizamos la Transacción
                        estadoTran = "RECHAZADA";

                        // Any other status, such as ERROR, is also stored as RECHAZADA with the
                        // raw status kept in the reason text.
                        Tran.tran_strEstado = estadoTran;
                        Tran.tran_strReasonText = data.transaction.status;
                        Tran.tran_intTransactionId = 1;
                        Tran.tran_strAutorizacion_CUS = data.transaction.id;
                        Tran.tran_strReasonCode = data.transaction.id;
                        Tran.tran_strCodigoFranquicia = data.transaction.payment_method_type;
                        Tran.tran_strTipoMoneda = data.transaction.payment_method_type;

                        if (TranBLL.updateTransaction(Tran))
                        {
                            return estadoTran;
                        }
                        else
                        {
                            throw new Exception("No se pudo actualizar el nuevo estado de la Transacción");
                        }
                    }

                }
                else
                {
                    // This exception and the one below reach processTransaction's catch, which
                    // logs and mails them.
                    throw new Exception("No existe el Detalle de la Transacción en SYLATO");
                }
            }
            else
            {
                throw new Exception("No existe la Transacción en SYLATO");
            }
        }

        /// <summary>
        /// Creates the invoice for an approved transaction and then mails the client a link to the
        /// contract PDF. It returns true once the invoice exists, whether or not the mail was sent,
        /// and throws if the invoice cannot be stored.
        /// </summary>
        private static bool generarFactura(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            AppCode.EnvioMail enviarmail = new AppCode.EnvioMail();
            PasosRegistroBll PasosRegBll = new PasosRegistroBll(Tran.cdgimnasio);
            eDataToDownloadContract datos = new eDataToDownloadContract();
            PlanesUsuarioBll BD = new PlanesUsuarioBll();
            DetalleFacturaBll detFacBll = new DetalleFacturaBll();

            gim_clientes cliente = new gim_clientes();
            ClientesBll clienBLL = new ClientesBll();
            // If the identification does not match directly, the string form is tried and the
            // detail's identification is overwritten with the found client's cli_identifi, so the
            // invoice and the links below use the normalized value.
            cliente = clienBLL.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
            if (cliente == null)
            {
                cliente = clienBLL.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                TranDet.det_strIdentificacion = cliente.cli_identifi;
            }

            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gymBLL = new GimnasioBll();
            gimnasio = gymBLL.GetGymById(TranDet.cdgimnasio);

            PlanesBll pBLL = new PlanesBll(Tran.cdgimnasio);
            gim_planes plan = new gim_planes();
            // The plan's simultaneous-plans flag is passed on to the invoice.
            plan = pBLL.GetPlanByIdPlan(TranDet.det_intIdPlan, Tran.cdgimnasio);


            DateTime now = DateTime.Now;
            // insertarFactura either returns true or throws, so the else branch below is reached
            // only if it returns false.
            if (insertarFactura(Tran, TranDet, cliente.cli_mail, plan.pla_permitir_simultaneos))
            {
                // Records registration step 6 for the client's e-mail with a return URL to the
                // client main page for this gym.
                PasosRegBll.InsertarPaso1(cliente.cli_mail, Tran.cdgimnasio, Convert.ToInt32(6), "~/Cliente/Principal/Principal.aspx?id=" + Tran.cdgimnasio);
                string clientIdForDowloand = GetIdClient(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                // The invoice id is found again by the payment reference and the normalized client
                // id, and is used both for the contract data and for the download link.
                int invIDForDowloand = detFacBll.GetLastInvoice(TranDet.FK_strReferencia, Tran.cdgimnasio, clientIdForDowloand);
                string contract = string.Empty;
                string planType = string.Empty;
                string value = "0";

                // Contract text, plan type and inscription value default to empty strings and "0"
                // when the lookup or any field is null.
                datos = BD.GetDataContract(Tran.cdgimnasio, TranDet.det_intIdSucursal, invIDForDowloand, clientIdForDowloand);

                if (datos != null)
                {
                    if (datos.contract != null)
                    {
                        contract = datos.contract;
                    }

                    if (datos.planType != null)
                    {
                        planType = datos.planType;
                    }

                    if (datos.inscriptionValue != null && datos.inscriptionValue.ToString() != "")
                    {
                        value = datos.inscriptionValue.ToString();
                    }
                }


                HttpRequest httpReq = HttpContext.Current.Request;

                string absoluteUri = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();
                string urlLinkContract = absoluteUri + "/Cliente/HistoriaClinica/DownloadContract.aspx?id=" + Tran.cdgimnasio + "&branchId=" + TranDet.det_intIdSucursal + "&clientId=" + clientIdForDowloand + "&invoiceId=" + invIDForDowloand;

                string link_contract = "<a href=\"" + urlLinkContract.ToString().Trim() + "\">Contrato PDF</a>";

                ContratoBll contratoBLL = new ContratoBll();
                // The start date is formatted with the custom pattern "yyyy/MM/dd" under the
                // current culture, where "/" is the culture's date separator, so a culture using
                // "-" prints dashes instead.
                if (contratoBLL.sendMailContract(cliente.cli_nombres + ' ' + cliente.cli_primer_apellido + ' ' + cliente.cli_segundo_apellido, cliente.cli_mail, TranDet.det_strNombreSucursal, TranDet.det_strNombrePlan,
                TranDet.det_dtmFechaInicio.ToString("yyyy/MM/dd"), contract, planType, value, cliente.cli_mail, cliente.cli_identifi, Tran.cdgimnasio,
                TranDet.det_intIdSucursal, invIDForDowloand, gimnasio.gim_nombre_gimnasio + " - Pago Exitoso "))
                {
                    // The e-mail send is logged only when sendMailContract reports success; a
                    // failed send is not recorded and does not fail the method.
                    LogEmailSendingHelper helper = new LogEmailSendingHelper();
                    helper.InsertLogEmailSending(TranDet.cdgimnasio, TranDet.det_intIdSucursal, invIDForDowloand, cliente.cli_identifi, "Pago Exitoso Web", TranDet.det_intIdPlan, cliente.cli_mail);
                }

            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }

            return true;
        }

        /// <summary>
        /// Builds the invoice entity from the transaction detail and inserts it. Along the way it
        /// sets the first-invoice flags, fills a missing client location from the branch and
        /// decides electronic invoicing from the enterprise's technological supplier. It returns
        /// true on success and throws when the state forbids invoicing or the insert fails.
        /// </summary>
        private static bool insertarFactura(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, string Usuario, bool PlanSimultaneo)
        {

            PlanesUsuarioBll BD = new PlanesUsuarioBll();
            PEL_TransaccionesBll TranBll = new PEL_TransaccionesBll();
            // Null admin cashing id and values in the detail become 0 on the invoice; the payment
            // form is the transaction's tran_strMedioPago.
            eFactura factura = new eFactura { IdPlan = TranDet.det_intIdPlan, IdSucursal = TranDet.det_intIdSucursal, Identificacion = TranDet.det_strIdentificacion, FormaPago = Tran.tran_strMedioPago, Valor_SI = TranDet.det_dcmValor_SI, Valor_CI = TranDet.det_dcmValor_CI, ValorAdi_SI = TranDet.det_dcmValorAdi_SI, ValorAdi_CI = TranDet.det_dcmValorAdi_CI, FechaInicio = TranDet.det_dtmFechaInicio, ReferenciaPagoWeb = Tran.tran_strReferencia, cdgimnasio = TranDet.cdgimnasio, cashingAdminId = Convert.ToInt32(TranDet.det_intAdminCashingId == null ? 0 : TranDet.det_intAdminCashingId), cashingAdminCI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_CI == null ? 0 : TranDet.det_dcmValorAdmin_CI), cashingAdminSI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_SI == null ? 0 : TranDet.det_dcmValorAdmin_SI) };

            eFactura factura2 = new eFactura();

            if (factura != null)
            {
                // GetFirstInvoice sets the term-plan flags on the same entity and returns it.
                factura2 = GetFirstInvoice(TranDet, factura);
                factura = factura2;
            }

            EmpresasBll businessBLL = new EmpresasBll();
            gim_sucursales sucursal = new gim_sucursales();
            sucursal = businessBLL.GetNitByIdSucursal(TranDet.det_intIdSucursal, Tran.cdgimnasio);
            eEnterprise enterprise = new eEnterprise();
            // The enterprise is found through the NIT of the branch's gym, and its
            // technologicalSupplierID decides electronic invoicing below.
            enterprise = businessBLL.geteEnterprisewithoutscript(sucursal.suc_strfkGimnasioNit.ToString(), Tran.cdgimnasio);
            ClientesBll cliBLL = new ClientesBll(Tran.cdgimnasio);
            gim_clientes cliente = new gim_clientes();
            cliente = cliBLL.GetClienteByIdentificacion(TranDet.det_strIdentificacion, Tran.cdgimnasio);

            if (cliente != null)
            {
                // && binds tighter than ||, so both sides need a branch; a client with a null or
                // zero city takes the branch's country, department and city and is saved. This
                // happens before the state check, so it is kept even when the invoice is refused.
                if (sucursal != null && cliente.cli_intCiudad == null || sucursal != null && cliente.cli_intCiudad == 0)
                {
                    cliente.cli_intPais = sucursal.suc_Pais;
                    cliente.cli_intDepartamento = sucursal.suc_Departamento;
                    cliente.cli_intCiudad = sucursal.suc_Ciudad;
                    cliBLL.UpdateCliente(cliente);
                }
            }

            if (enterprise.technologicalSupplierID != null)
            {
                factura.isElectronicInvoicing = (enterprise.technologicalSupplierID != null) ? true : false;
            }
            else
            {
                factura.isElectronicInvoicing = false;
            }

            factura.PlanSimultaneo = PlanSimultaneo;

            // An approved transaction passes this check, while FALLIDA, RECHAZADA, REJECTED and
            // PENDIENTE block invoicing with an exception.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" || Tran.tran_strEstado == "REJECTED" || Tran.tran_strEstado == "PENDIENTE")
            {
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);
            }
            else
            {
                // On success the transaction object is marked used here as well; the caller still
                // has to save it for the flag to persist.
                if (BD.InsertFacturaEntity(factura))
                {
                    Tran.tran_bitUsada = true;
                    return true;
                }
                else
                {
                    throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
                }
            }
        }

        /// <summary>
        /// Sets the term-plan flags on the invoice. Both stay false unless the gym configuration
        /// applies term plans and the plan has a permanence flag set. Then the invoice counts as
        /// first when the client has no earlier invoices for the plan, or when earlier invoices
        /// have reached the plan's permanence months, in which case earlier invoices are also
        /// marked for update.
        /// </summary>
        private static eFactura GetFirstInvoice(PEL_TransaccionDetalle TranDet, eFactura fac)
        {

            PlanesUsuarioBll BD = new PlanesUsuarioBll();
            ConfiguracionBll configBLL = new ConfiguracionBll(TranDet.cdgimnasio);
            tblConfiguracion configGym = new tblConfiguracion();
            gim_planes plan = new gim_planes();
            PlanesBll planesBLL = new PlanesBll();

            bool firstInvoice = false;
            bool updatePreviousInvoices = false;
            int previousQuantity = 0;
            int quantityPlan = 0;

            configGym = configBLL.GetConfiguration(TranDet.cdgimnasio);
            if (configGym != null && configGym.applyTermPlan != null)
            {
                if (Convert.ToBoolean(configGym.applyTermPlan))
                {
                    plan = planesBLL.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                    if (plan != null && plan.pla_bitPermanencia != null)
                    {
                        if (Convert.ToBoolean(plan.pla_bitPermanencia))
                        {
                            // A null permanence-month count is treated as 0, so any earlier
                            // invoice then counts as having completed the term.
                            quantityPlan = Convert.ToInt32(plan.pla_intMesesPermanencia == null ? 0 : plan.pla_intMesesPermanencia);
                            // Counts the client's earlier invoices for this plan and gym; the
                            // "Quantity" argument is passed to GetQuantityInvoices as is.
                            previousQuantity = BD.GetQuantityInvoices("Quantity", TranDet.det_strIdentificacion, TranDet.det_intIdPlan, TranDet.cdgimnasio);
                            if ((previousQuantity) <= 0)
                            {
                                firstInvoice = true;
                            }
                            else
                            {
                                // With 12 permanence months and 3 earlier invoices, 12 - 3 = 9 >
                                // 0, so this is not a first invoice. With 12 earlier invoices, 12
                                // - 12 = 0, so a new term starts and previous invoices are flagged
                                // for update.
                                if ((quantityPlan - previousQuantity) <= 0)
                                {
                                    firstInvoice = true;
                                    updatePreviousInvoices = true;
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
            fac.updatePreviousInvoices = updatePreviousInvoices;
            return fac;
        }

        /// <summary>
        /// Normalizes a client id the same way saveTransactionPending does, but tests it with
        /// IsNumeric3. A non-numeric value is replaced by the client's cli_identifi when found, and
        /// any exception falls back to the trimmed input.
        /// </summary>
        private static string GetIdClient(string clientId, int gymId)
        {
            try
            {
                Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
                if (fun.IsNumeric3(clientId.Trim()))
                {
                    return clientId.Trim();
                }
                else
                {
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll cliBLL = new ClientesBll();
                    cliente = cliBLL.GetClienteByIdentifiString(clientId.Trim(), gymId);
                    if (cliente != null)
                    {
                        return cliente.cli_identifi.ToString().Trim();
                    }
                    else
                    {
                        return clientId = clientId.Trim();
                    }
                }
            }
            catch (Exception)
            {

                // Lookup errors are swallowed here so that building the contract link never stops
                // invoicing; the trimmed input is returned instead.
                return clientId.Trim();
            }
        }

        /// <summary>
        /// Logs a raw notification without checksum or commerce checks and returns nothing. With no
        /// try/catch, a missing query value, a null data or a null signature throws to the caller.
        /// </summary>
        [WebMethod]
        public static void processTransactionPRUEBA(
            string @event,
            GeneralNotificacionesWompi data,
            string environment,
            SignatureWompi signature,
            int? timestamp,
            string sent_at)
        {
            int? cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            int? sucursal = Convert.ToInt32(HttpContext.Current.Request.QueryString["idBranch"].ToString());

            LogPostWompi logWompi = new LogPostWompi();
            LogPostWompiBll logWompiBLL = new LogPostWompiBll();

            // The log row is written with gym and branch 0 even though both were parsed from the
            // query string above.
            logWompi.cdgimnasio = 0;
            logWompi.SucursalID = 0;
            logWompi.statusW = data.transaction.status;
            logWompi.IdTranWompi = data.transaction.id;
            logWompi.Reference = data.transaction.reference;
            // All raw parameters are packed into one text and stored in the payment_method_type
            // column; how data and signature render depends on their ToString.
            logWompi.payment_method_type = "@event" + @event + " data:" +  data.ToString() + " environment: " + environment + " signature: " + signature.ToString() + " timestamp: " + timestamp.ToString() + " sent_at: " + sent_at;
            logWompi.FechaCreation = DateTime.Now;
            logWompi.sent_at = sent_at;
   
            logWompiBLL.insert(logWompi);
        }
    }
}
