/*
 * Completes a Datafast card-registration checkout during self-registration and returns the answer
 * for the page to show. It asks the Datafast helper to process the checkout resource and continues
 * only when automaticDebit is 2. It then checks the gateway code, loads the pending transaction,
 * its detail and the client, and makes sure the response belongs to that transaction. On approval
 * it stores the card token, closes the original transaction and clones it into a new recurring
 * one. That one is then either registered for automatic debit directly or charged first, and is
 * followed by invoicing, promo codes and client activation. Rejections update the transaction;
 * unknown states throw.
 */
using System;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Services;

namespace Solnotra.NorriVo.Autoregistro
{

    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Static page web method, so page script can call it without a page instance or view
        /// state. The returned eRespPago goes back to that caller. referencia must be the local
        /// reference of a transaction created before checkout, because every database step below
        /// starts from it.
        /// </summary>
        [WebMethod]
        public static eRespPago DatosTarjetasDatafastStandAlone(int cdgimnasio, int BranchID, string ResourcePath, string referencia, int automaticDebit, string dateInit)
        {

            // The helper is built for this gym and reused later for the recurring charge, so both
            // gateway calls use the same gym-level setup.
            Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast.Datafast datafast = new AppCode.PaymentGateway_.DataFast.Datafast(cdgimnasio);



            // The response is a dictionary of dynamic values. Nested reads such as
            // result["result"]["code"] are resolved only at run time, so a missing or mistyped key
            // fails there and not at compile time.
            System.Collections.Generic.Dictionary<string, dynamic> result = datafast.ProcesamientoCompra(ResourcePath, cdgimnasio, BranchID, automaticDebit);
            // A null response goes straight to the exception at the end, before any transaction or
            // client is read.
            if (result != null)
            {
                // Only the value 2 is handled. Any other automaticDebit value throws even when
                // Datafast returned a valid response, and nothing is written to the database.
                if (automaticDebit == 2)
                {
                    #region PAGO RECURRENTE CON TOKENIZACION - APROBADO
                    // Both start empty. responseCode stays empty only when the gateway sent an
                    // empty code. idToken stays empty on paths that never reach the token read.
                    string responseCode = "";
                    string idToken = "";

                    // Without a "result" entry there is no code to classify. Throwing here leaves
                    // the transaction and client untouched.
                    if (result.ContainsKey("result"))
                    {
                        // The code is a dotted string. It is matched further down with Contains,
                        // so the match is by substring and not by exact value.
                        responseCode = result["result"]["code"];
                    }
                    else
                    {
                        throw new Exception("No existen resultados de la respuesta");
                    }


                    // All transaction reads and updates below go through this one business object,
                    // scoped to the same gym.
                    PEL_TransaccionesBll bLL_Transacciones = new PEL_TransaccionesBll(cdgimnasio);
                    PEL_Transaccion Transaction = new PEL_Transaccion();
                    PEL_TransaccionDetalle TransactionDetalle = new PEL_TransaccionDetalle();
                    string Reference = referencia;
                    // The new instance created just above is replaced by this lookup. A reference
                    // that matches nothing yields null and is rejected next.
                    Transaction = bLL_Transacciones.GetTransactionByReferencia(Reference, cdgimnasio);

                    if (Transaction == null)
                    {
                        // Throwing here means an unknown reference never reaches the token or
                        // charge steps.
                        throw new Exception("No se encontró la transacción enviada");
                    }

                    // The detail holds the amounts, plan, branch, promo codes and the
                    // identification used for the client lookup and for matching the gateway
                    // response.
                    TransactionDetalle = bLL_Transacciones.GetTransactionDetalleByReferencia(Reference, cdgimnasio);

                    if (TransactionDetalle == null)
                    {
                        // Uses the same message as a missing header, so the caller cannot tell
                        // which of the two was missing.
                        throw new Exception("No se encontró la transacción enviada");
                    }
                    // The fresh instance is discarded as soon as the lookup runs. Only the result
                    // of the lookup matters.
                    gim_clientes client = new gim_clientes();
                    ClientesBll Cliente = new ClientesBll(cdgimnasio);
                    // The first lookup uses the detail identification.
                    client = Cliente.GetClienteByIdentificacion(TransactionDetalle.det_strIdentificacion, cdgimnasio);
                    // If the first lookup finds nothing, a second lookup by the string
                    // identification for the same gym is tried. If both fail, client stays null,
                    // and the ownership check below allows for that.
                    if(client == null)
                    {
                        client = Cliente.GetClienteByIdentificacionStringYGym(TransactionDetalle.det_strIdentificacion, cdgimnasio);
                    }
                    // La respuesta del registro no trae la referencia: trae el cliente que el checkout envió, que debe ser el de la transacción.
                    string clienteDatafast = Convert.ToString(result["customer"]["merchantCustomerId"]).Trim();
                    // The response passes when, after trimming, it equals the detail
                    // identification, or equals the client's trimmed cli_identifiString when a
                    // client was found. Example: merchantCustomerId " 12345 " becomes "12345" and
                    // matches a detail identification of "12345". Any other value throws before a
                    // token or state is saved.
                    if (clienteDatafast != TransactionDetalle.det_strIdentificacion && (client == null || clienteDatafast != (client.cli_identifiString ?? "").Trim()))
                    {
                        throw new Exception("La respuesta de Datafast no corresponde a la transacción enviada");
                    }
                    // An empty code means the gateway returned no result code, so the request
                    // fails and no state is changed.
                    if (responseCode != "")
                    {
                        // Success codes are checked before the rejection list. A code that matched
                        // both would therefore be treated as approved. Each test uses Contains, so
                        // extra surrounding text still matches.
                        if (responseCode.Contains("000.200.100") || responseCode.Contains("000.100.110") || responseCode.Contains("000.100.112") || responseCode.Contains("000.200.100")
                            || responseCode.Contains("000.000.000"))
                        {
                            // An approved code without an "id" entry has no token to reuse for
                            // recurring charges. The original transaction is then marked rejected
                            // instead.
                            if (result.ContainsKey("id"))
                            {
                                // The response id is used as the card token. It is stored in the
                                // token table and in both transactions, and it is passed to the
                                // recurring charge.
                                idToken = result["id"];

                                // A present but null or empty id is handled like a missing one:
                                // the transaction is rejected with the gateway's own description
                                // and code.
                                if (idToken != null && idToken != "")
                                {
                                    PEL_Tokens pelToken = new PEL_Tokens();
                                    PEL_Tokens tokenExist = new PEL_Tokens();
                                    PEL_TokenBll tokBll = new PEL_TokenBll();

                                    // Token ids must be unique in the token table. If the id
                                    // already exists, the code throws before the original
                                    // transaction is approved, so it keeps its previous state.
                                    tokenExist = tokBll.GetTokenByIdToken(idToken);

                                    if (tokenExist == null)
                                    {
                                        // The token is tied to the detail identification, not to
                                        // the identification in the response. Bank name and last
                                        // four digits are left empty, and the installment count is
                                        // fixed at 1.
                                        pelToken.cdgimnasio = cdgimnasio;
                                        pelToken.tk_Franquicia = result["paymentBrand"];
                                        pelToken.tk_Identificacion = TransactionDetalle.det_strIdentificacion;
                                        pelToken.tk_NombreBanco = "";
                                        pelToken.tk_NumeroCuotas = 1;
                                        pelToken.tk_TokenId = idToken;
                                        pelToken.tk_UltimosCuatro = "";
                                        // The token is stored as active from the start, so it can
                                        // be used by the recurring charge that follows in this
                                        // same request.
                                        pelToken.tk_Activa = true;
                                        // If the insert fails, the request throws before any
                                        // transaction state changes, so no approved transaction is
                                        // left without a stored token.
                                        if(!tokBll.InsertToken(pelToken))
                                        {
                                            throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                                        }
                                        else
                                        {
                                            // Ok
                                            LogMovimientoDebitoAutomatico eLog = new LogMovimientoDebitoAutomatico();
                                            // Each token registration is logged with the gym, the
                                            // customer identification from the response, the
                                            // current time and the token id.
                                            LogMovimientoDebitoAutomaticoBll BLogDebitAutomatic = new LogMovimientoDebitoAutomaticoBll();
                                            eLog.cdgimnasio = cdgimnasio;
                                            eLog.IdentificacionCliente = result["customer"]["merchantCustomerId"];
                                            eLog.FechaCreacion = DateTime.Now;
                                            // The creating user is the client's given name plus
                                            // both surnames, separated by single spaces.
                                            eLog.UsuarioCreacion = client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido;
                                            eLog.Descripcion = "Tokenizacion Datafast: " + idToken;
                                            // The log insert's return value is ignored, so a
                                            // failed log write does not stop the flow.
                                            BLogDebitAutomatic.Insert(eLog);

                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("El token ya existe en la tabla de PEL_Tokens");

                                    }

                                }
                                else
                                {
                                    // Rejection for a null or empty id. The gateway's description
                                    // and code are copied so the reason is kept with the
                                    // transaction.
                                    Transaction.tran_strEstado = "RECHAZADA";
                                    Transaction.tran_strReasonText = result["result"]["description"];
                                    Transaction.tran_strReasonCode = result["result"]["code"];
                                    bLL_Transacciones.updateTransaction(Transaction);

                                    // Returns the rejection answer built from the original
                                    // transaction and the registration response.
                                    return getAnswerPayRejectedDatafast(Transaction, TransactionDetalle, client, result);

                                }
                            }
                            else
                            {
                                // Rejection for a response with no id entry. It follows the same
                                // steps as the empty-id case.
                                Transaction.tran_strEstado = "RECHAZADA";
                                Transaction.tran_strReasonText = result["result"]["description"];
                                Transaction.tran_strReasonCode = result["result"]["code"];
                                bLL_Transacciones.updateTransaction(Transaction);

                                // Same rejection answer as the empty-id case, built from the
                                // original transaction and the registration response.
                                return getAnswerPayRejectedDatafast(Transaction, TransactionDetalle, client, result);

                            }
                            // The original subscription transaction is closed as approved. It
                            // records the token, stores the response's ndc in tran_LlaveMD5, and
                            // is flagged as used so the same reference is not processed as a new
                            // subscription.
                            Transaction.tran_strEstado = "APROBADA";
                            Transaction.tran_strReasonText = result["result"]["description"];
                            Transaction.tran_strReasonCode = result["result"]["code"];
                            Transaction.tran_strTokenUtilizado = idToken;
                            Transaction.tran_LlaveMD5 = result["ndc"];
                            Transaction.CodigoPasarela = "04";
                            Transaction.tran_intTransactionId = 1;
                            Transaction.tran_bitUsada = true;
                            // If this update fails, the code throws before any recurring
                            // transaction is created.
                            if (bLL_Transacciones.updateTransaction(Transaction))
                            {
                                
                                // The new reference is the 12-digit yyMMddHHmmss timestamp
                                // followed by the gym code and the identification, with no
                                // separators. Example: gym 7 and identification "12345" give the
                                // 12 timestamp digits followed by "712345".
                                string referencia_local = System.DateTime.Now.ToString("yyMMddHHmmss") + TransactionDetalle.cdgimnasio + TransactionDetalle.det_strIdentificacion;
                                // The recurring transaction copies the account, merchant, card and
                                // gateway fields from the original. It starts as PENDIENTE and
                                // unused, takes the franchise and ndc from the registration
                                // response, and has empty reason and currency fields that the
                                // later branches fill in.
                                PEL_Transaccion nuevaTransaccion = new PEL_Transaccion
                                {
                                    tran_strReferencia = referencia_local,
                                    tran_strTipoPago = "RECURRENTE",
                                    tran_dtmFecha = System.DateTime.Now,
                                    tran_strTokenUtilizado = idToken,
                                    AccountID = Transaction.AccountID,
                                    bits_replica = "111111111111111111111111111111",
                                    cdgimnasio = Transaction.cdgimnasio,
                                    CodigoPasarela = Transaction.CodigoPasarela,
                                    cokie = Transaction.cokie,
                                    LastDigits = Transaction.LastDigits,
                                    MerchantID = Transaction.MerchantID,
                                    MonthExpirate = Transaction.MonthExpirate,
                                    PaymentMethodID = Transaction.PaymentMethodID,
                                    Quote = Transaction.Quote,
                                    ReferenceCollcet = Transaction.ReferenceCollcet,
                                    sessionID = Transaction.sessionID,
                                    tran_bitUsada = false,
                                    tran_Identificador = Transaction.tran_Identificador,
                                    tran_intTransactionId = Transaction.tran_intTransactionId,
                                    tran_LlaveMD5 = result["ndc"],
                                    tran_LlaveTransaccional = Transaction.tran_LlaveTransaccional,
                                    tran_modificado = 1,
                                    tran_PaymentGatewayId = Transaction.tran_PaymentGatewayId,
                                    tran_strAutorizacion_CUS = "",
                                    tran_strCodigoFranquicia = result["paymentBrand"],
                                    tran_strEstado = "PENDIENTE",
                                    tran_strMedioPago = "TC",
                                    tran_strNombreBanco = "",
                                    tran_strReasonCode = "",
                                    tran_strReasonText = "",
                                    tran_strTipoMoneda = "",
                                    YearExpirate = Transaction.YearExpirate,
                                    strTransactionId = Transaction.strTransactionId,

                                };

                                //insertar Detalle de transacción
                                PEL_TransaccionDetalle nuevoDetalleTransaccion = new PEL_TransaccionDetalle
                                {
                                    FK_strReferencia = referencia_local,
                                    bits_replica = "111111111111111111111111111111",
                                    cdgimnasio = TransactionDetalle.cdgimnasio,
                                    det_dcmCommissionValueDA_CI = TransactionDetalle.det_dcmCommissionValueDA_CI,
                                    det_dcmCommissionValueDA_SI = TransactionDetalle.det_dcmCommissionValueDA_SI,
                                    det_dcmValorAdi_CI = TransactionDetalle.det_dcmValorAdi_CI,
                                    det_dcmValorAdi_SI = TransactionDetalle.det_dcmValorAdi_SI,
                                    det_dcmValorAdmin_CI = TransactionDetalle.det_dcmValorAdmin_CI,
                                    det_dcmValorAdmin_SI = TransactionDetalle.det_dcmValorAdmin_SI,
                                    det_dcmValor_CI = TransactionDetalle.det_dcmValor_CI,
                                    det_dcmValor_SI = TransactionDetalle.det_dcmValor_SI,
                                    det_dtmFechaInicio = TransactionDetalle.det_dtmFechaInicio,
                                    det_intAdminCashingId = TransactionDetalle.det_intAdminCashingId,
                                    det_intIdPlan = TransactionDetalle.det_intIdPlan,
                                    det_intIdSucursal = TransactionDetalle.det_intIdSucursal,
                                    det_modificado = 1,
                                    det_strCodigoConvenio = TransactionDetalle.det_strCodigoConvenio,
                                    det_strCodigoPromoActividad = TransactionDetalle.det_strCodigoPromoActividad,
                                    det_strCodigoReferido = TransactionDetalle.det_strCodigoReferido,
                                    det_strCorreoMembresia = TransactionDetalle.det_strCorreoMembresia,
                                    det_strIdentificacion = TransactionDetalle.det_strIdentificacion,
                                    det_strIdentificacionMemb = TransactionDetalle.det_strIdentificacionMemb,
                                    det_strNombrePlan = TransactionDetalle.det_strNombrePlan,
                                    det_strNombreSucursal = TransactionDetalle.det_strNombreSucursal,
                                    det_strTipoCompra = "PROCESO DE REGISTRO",
                                    det_strCodigoPromoCampana = TransactionDetalle.det_strCodigoPromoCampana
                                };

                                // The header and the detail are inserted in one call. The detail
                                // copies amounts, plan, branch, email and promo codes from the
                                // original detail, is tagged PROCESO DE REGISTRO, and links to the
                                // header through FK_strReferencia equal to referencia_local.
                                if (bLL_Transacciones.InsertTransaction(nuevaTransaccion, nuevoDetalleTransaccion))
                                {
                                    // When all four amounts are zero, nothing needs to be charged.
                                    // The token is registered for automatic debit straight away.
                                    // Example: all four at 0 takes this path, while
                                    // det_dcmValor_CI of 25 goes on to the recurring charge below.
                                    if (nuevoDetalleTransaccion.det_dcmValor_CI == 0 &&
                                        nuevoDetalleTransaccion.det_dcmValor_SI == 0 &&
                                        nuevoDetalleTransaccion.det_dcmValorAdi_CI == 0 &&
                                        nuevoDetalleTransaccion.det_dcmValorAdi_SI == 0)
                                    {
                                        // The id returned by the save marks success when it is
                                        // above zero. The new detail is then linked to that
                                        // automatic-debit record. Zero or less throws.
                                        int IdDebitAutomatic = 0;
                                        //Creacion de Debito automatico con Datafast
                                        IdDebitAutomatic = saveAutomaticDebitDatafast(referencia_local, cdgimnasio, idToken);
                                        if (IdDebitAutomatic > 0)
                                        {
                                            updateAutomaticDebit(nuevoDetalleTransaccion, IdDebitAutomatic);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el debito automatico con Datafast");
                                        }
                                        // Without a charge there is no currency or authorization
                                        // to record, so both are cleared and the reason text is
                                        // set to a fixed "Aprobada".
                                        nuevaTransaccion.tran_strEstado = "APROBADA";
                                        nuevaTransaccion.tran_strReasonCode = "";
                                        nuevaTransaccion.tran_strReasonText = "Aprobada";
                                        nuevaTransaccion.tran_strTipoMoneda = "";
                                        nuevaTransaccion.tran_strAutorizacion_CUS = "";
                                        // If this update returns false, control leaves the block
                                        // and continues to the recurring charge below.
                                        if (bLL_Transacciones.updateTransaction(nuevaTransaccion))
                                        {
                                            // The invoice is generated for the new reference. If
                                            // it fails, the request throws before promo codes are
                                            // applied or the client is activated.
                                            if (generateInvoice(referencia_local, cdgimnasio))
                                            {
                                                DetalleFacturaBll detFactura = new DetalleFacturaBll();
                                                gim_detalle_factura det = new gim_detalle_factura();
                                                // The invoice detail is looked up by the new
                                                // reference. If it is not found, promo-code handling
                                                // is skipped, but the client is still activated.
                                                det = detFactura.GetNumeroFactbyComprobante(referencia_local);
                                                if (det != null)
                                                {
                                                    // Promo codes are read from the original detail and
                                                    // recorded against the invoice number just
                                                    // generated.
                                                    managmentPromotionalCodes(TransactionDetalle, det.det_factura);
                                                }
                                                
                                                // The client becomes active only after the invoice
                                                // exists. A failed update throws instead of
                                                // returning an approved answer.
                                                client.cli_estado = true;

                                                if (Cliente.UpdateCliente(client))
                                                {
                                                    // The approved answer combines the new transaction
                                                    // and detail with the registration response, the
                                                    // token and the automaticDebit value.
                                                    return getAnswerPayApprovedDatafast(nuevaTransaccion, nuevoDetalleTransaccion, client, result, idToken, automaticDebit);
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un problema al Actualizar el Estado del cliente");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("No se Pudo crear la Factura del cliente");
                                            }

                                        }
                                    }
                                    ///realizar pago recurrente
                                    System.Collections.Generic.Dictionary<string, dynamic> payment = datafast.cobrarPagoRecurrenteStandAlone(referencia_local, cdgimnasio, BranchID, automaticDebit, idToken, result);

                                    // A null charge response skips this block and ends in the
                                    // rejection after it.
                                    if (payment != null)
                                    {
                                        var RespCode = "";
                                        // The charge result is read from the charge response, not
                                        // from the registration response.
                                        RespCode = payment["result"]["code"];
                                        // The charge is judged against the same success codes used
                                        // for the registration.
                                        if (RespCode.Contains("000.200.100") || RespCode.Contains("000.100.110") || RespCode.Contains("000.100.112")
                                            || RespCode.Contains("000.200.100") || RespCode.Contains("000.000.000"))
                                        {
                                            // The automatic-debit record is created only after a
                                            // successful charge, in the same way as the
                                            // zero-amount path.
                                            int IdDebitAutomatic = 0;
                                            //Creacion de Debito automatico con Datafast
                                            IdDebitAutomatic = saveAutomaticDebitDatafast(referencia_local, cdgimnasio, idToken);
                                            if (IdDebitAutomatic > 0)
                                            {
                                                updateAutomaticDebit(nuevoDetalleTransaccion, IdDebitAutomatic);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el debito automatico con Datafast");
                                            }

                                            // Unlike the zero-amount path, the new transaction
                                            // keeps the charge's code, description and currency,
                                            // and stores the charge id as its authorization.
                                            nuevaTransaccion.tran_strEstado = "APROBADA";
                                            nuevaTransaccion.tran_strReasonCode = payment["result"]["code"];
                                            nuevaTransaccion.tran_strReasonText = payment["result"]["description"];
                                            nuevaTransaccion.tran_strTipoMoneda = payment["currency"];
                                            nuevaTransaccion.tran_strAutorizacion_CUS = payment["id"];

                                            // The order is: update the transaction, generate the
                                            // invoice, apply promo codes, activate the client. Any
                                            // failing step throws, and the steps already done stay
                                            // in place.
                                            if (bLL_Transacciones.updateTransaction(nuevaTransaccion))
                                            {
                                                if (generateInvoice(referencia_local, cdgimnasio))
                                                {
                                                    // As in the zero-amount path, the invoice detail is
                                                    // found by the new reference. Promo codes are
                                                    // applied only when it exists.
                                                    DetalleFacturaBll detFactura = new DetalleFacturaBll();
                                                    gim_detalle_factura det = new gim_detalle_factura();
                                                    det = detFactura.GetNumeroFactbyComprobante(referencia_local);
                                                    if (det != null)
                                                    {
                                                        managmentPromotionalCodes(TransactionDetalle, det.det_factura);
                                                    }
                                                    // The client is activated only after the charge
                                                    // succeeded and the invoice was created.
                                                    client.cli_estado = true;

                                                    if (Cliente.UpdateCliente(client))
                                                    {
                                                        // The approved answer is built from the registration
                                                        // response, not from the charge response.
                                                        return getAnswerPayApprovedDatafast(nuevaTransaccion, nuevoDetalleTransaccion, client, result, idToken, automaticDebit);
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("Ocurrio un problema al Actualizar el Estado del cliente");

                                                    }

                                                }
                                                else
                                                {
                                                    throw new Exception("No se Pudo crear la Factura del cliente");
                                                }
                                            }
                                            else
                                            {
                                                // A failed update of the charged transaction throws
                                                // before the invoice is generated.
                                                throw new Exception("Ocurrio un problema al actualizar los campos de la Transacción de cobro");
                                            }
                                        }
                                        else
                                        {
                                            // A rejected charge still records the gateway's code,
                                            // description, currency and id on the new transaction,
                                            // so the failed attempt can be traced.
                                            nuevaTransaccion.tran_strEstado = "RECHAZADA";
                                            nuevaTransaccion.tran_strReasonCode = payment["result"]["code"];
                                            nuevaTransaccion.tran_strReasonText = payment["result"]["description"];
                                            nuevaTransaccion.tran_strTipoMoneda = payment["currency"];
                                            nuevaTransaccion.tran_strAutorizacion_CUS = payment["id"];
                                            if (bLL_Transacciones.updateTransaction(nuevaTransaccion))
                                            {
                                                // Unlike the null-response case below, this
                                                // rejection answer is built from the charge
                                                // response.
                                                return getAnswerPayRejectedDatafast(nuevaTransaccion, nuevoDetalleTransaccion, client, payment);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el Estado de la transacción de RECURRENCIA");
                                            }
                                        }
                                    }

                                    // Reached only when the charge returned no response. The
                                    // transaction is marked rejected, and its reason fields stay
                                    // empty from when it was built.
                                    nuevaTransaccion.tran_strEstado = "RECHAZADA";
                                    if (bLL_Transacciones.updateTransaction(nuevaTransaccion))
                                    {
                                        // With no charge response to report, the answer uses the
                                        // registration response instead.
                                        return getAnswerPayRejectedDatafast(nuevaTransaccion, nuevoDetalleTransaccion, client, result);
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un problema al actualizar el Estado de la transacción de RECURRENCIA");
                                    }

                                 
                                }
                                else
                                {
                                    // If the insert fails, the request throws, leaving the
                                    // original transaction already approved and the token already
                                    // stored.
                                    throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                                }
                            }
                            else
                            {
                                // Thrown when the original transaction could not be marked
                                // approved. The token was already stored by this point.
                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                            }
                        }
                        else if (responseCode.Contains("600.200.201") || responseCode.Contains("800.110.100") || responseCode.Contains("800.100.171") || responseCode.Contains("800.100.174")
                        || responseCode.Contains("800.100.151") || responseCode.Contains("800.100.402") || responseCode.Contains("800.100.190") || responseCode.Contains("800.100.197")
                        || responseCode.Contains("800.100.176") || responseCode.Contains("800.100.165") || responseCode.Contains("800.100.159") || responseCode.Contains("800.100.155")
                        || responseCode.Contains("800.100.170") || responseCode.Contains("800.100.168") || responseCode.Contains("800.100.179") || responseCode.Contains("600.200.100")
                        || responseCode.Contains("800.100.157") || responseCode.Contains("800.100.501") || responseCode.Contains("800.100.100") || responseCode.Contains("800.300.500")
                        || responseCode.Contains("800.300.501") || responseCode.Contains("800.100.176") || responseCode.Contains("800.100.199") || responseCode.Contains("800.100.156")
                        || responseCode.Contains("800.100.162") || responseCode.Contains("800.100.152"))
                        {
                            // Listed rejection codes reject the original transaction. It keeps the
                            // gateway's description, clears the authorization and stays unused.
                            // tran_strReasonCode is not set here, so it keeps its earlier value.
                            Transaction.tran_strEstado = "RECHAZADA";
                            Transaction.tran_strReasonText = result["result"]["description"];
                            Transaction.tran_strAutorizacion_CUS = "";//va vacio pork esta rechazada la transaccion
                            Transaction.tran_LlaveMD5 = result["ndc"];
                            Transaction.CodigoPasarela = "04";
                            Transaction.tran_intTransactionId = 1;
                            Transaction.tran_bitUsada = false;
                            if (bLL_Transacciones.updateTransaction(Transaction))
                            {
                                // Returns the rejection answer built from the original transaction
                                // and the registration response.
                                return getAnswerPayRejectedDatafast(Transaction, TransactionDetalle, client, result);
                            }
                            else
                            {
                                throw new Exception("Ocurrió un problema al Atualizar la transacción RECHAZADA");
                            }
                        
                        }
                        else if (responseCode.Contains("100.100.400")) 
                        {
                            // This single code gets its own reason text: a fixed explanation
                            // followed by the gateway's description. Its answer also comes from a
                            // separate rejection builder.
                            Transaction.tran_strEstado = "RECHAZADA";
                            Transaction.tran_strReasonText = "El campo CardHolder se debe llenar y por lo tanto se rechaza la SUBSCRIPCIÓN: " + result["result"]["description"];
                            Transaction.tran_strAutorizacion_CUS = "";//va vacio pork esta rechazada la transaccion
                            Transaction.tran_LlaveMD5 = result["ndc"];
                            Transaction.CodigoPasarela = "04";
                            Transaction.tran_intTransactionId = 1;
                            Transaction.tran_bitUsada = false;
                            if (bLL_Transacciones.updateTransaction(Transaction))
                            {
                                // The separate builder lets the caller show a message specific to
                                // this code.
                                return getAnswerPayRejectedDatafastCARDHOLDERVACIO(Transaction, TransactionDetalle, client, result);
                            }
                            else
                            {
                                throw new Exception("Ocurrió un problema al Atualizar la transacción RECHAZADA");
                               
                            }

                        }
                        else
                        {
                            // Any code not listed above throws with that code. The transaction is
                            // left unchanged, so it can be handled separately.
                            throw new Exception("Se desconoce este estado de pago: " + responseCode);
                        }
                    }
                    else
                    {
                        // Reached only when the gateway sent an empty result code. The exception
                        // message shows whatever value arrived.
                        throw new Exception("El estado de pago llego: "+responseCode);
                    }
                    #endregion
                }
                else
                {
                    // Thrown for every automaticDebit value other than 2, after Datafast has
                    // already processed the checkout.
                    throw new Exception("No hay debito a tu cuenta con Datafast por momento");
                }
            }
            else
            {
                // Thrown when processing the checkout returned no response, before any database
                // work.
                throw new Exception("No hubo respuesta de los datos de la tarjeta por parte de Datafast");

            }

        }
    }
}
