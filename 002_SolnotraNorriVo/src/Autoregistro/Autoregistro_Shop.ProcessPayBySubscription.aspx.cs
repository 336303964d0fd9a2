/*
 * Completes a card-subscription checkout for a gym. Once the gateway reports the subscription
 * result, it loads the stored subscription transaction and its client, registers a recurring
 * charge, and then takes one of two paths. A zero-value purchase is recorded and invoiced
 * directly; otherwise the card is charged through the gym's gateway and the result goes to
 * processPay or processPayPAYU. processPayBySubscription and processPayBySubscriptionPAYU follow
 * the same path but differ in where the collection reference comes from and in how much of the
 * charge outcome they record themselves. Most outcomes end in dataSubscription, which adds the
 * subscription's receipt fields and messages. The helpers disable the client's earlier recurring
 * charges, each with a cancellation record, before enabling the new one, and generateInvoice puts
 * an in-process mark on the transaction before invoicing.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Security;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Entidades;
using Microsoft.Reporting.WebForms;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using PaymentGateway_ = Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region Subscripción

        /// <summary>
        /// Builds the payment response for a subscription identified by referenceSubscription in
        /// gym cdgimnasio. tI carries both the request status and the subscription status from the
        /// gateway, and renueve selects the renewal variant of the payment data. Throws when the
        /// gym has no usable gateway, when the stored transaction or client cannot be updated, or
        /// when invoicing fails.
        /// </summary>
        private static eRespPago processPayBySubscription(TransactionInformationPlaceToPay tI, string referenceSubscription, int cdgimnasio, string dateInit, bool renueve)
        {
            PaymentGateway pgGym = new PaymentGateway();
            PaymentGatewayBll cpg = new PaymentGatewayBll();
            // The gateway configured for the gym decides which IPaymentGateway implementation
            // charges the card and which gateway ID is used when resolving the payment method.
            pgGym = cpg.getPaymenGatewayByGym(cdgimnasio);
            IPaymentGateway paymentgatewayInit;
            if (pgGym != null && pgGym.Code != null)
            {
                // Codes "01" and "03" both map to PlaceToPay and "02" maps to PAYU. Any other
                // code, a missing configuration or a null Code throws before any record is
                // touched.
                switch (pgGym.Code)
                {
                    case "01":
                        paymentgatewayInit = new PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    case "02":
                        paymentgatewayInit = new PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        paymentgatewayInit = new PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionesBll tb = new PEL_TransaccionesBll();
            // Both the detail and the header of the subscription transaction are read by the same
            // reference and gym. The detail supplies the client identification and the purchase
            // values, and the header supplies the ids, currency and franchise code.
            tranDet = tb.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            tran = tb.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            // The subscription transaction is flagged as used and saved before the gateway status
            // is examined, so the flag is set whatever the outcome below, including rejected or
            // pending subscriptions.
            tran.tran_bitUsada = true;
            if (!tb.UpdateTransaccion(tran))
            {
                throw new Exception("No se pudo actualizar subscripción");
            }
            gim_clientes cliInit = new gim_clientes();
            ClientesBll cliBllInit = new ClientesBll();

            gim_gimnasio gimInit = new gim_gimnasio();
            GimnasioBll gimBllInit = new GimnasioBll();
            cliInit = cliBllInit.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            // Agregar validacion para cuando la ientificacion se envia como int64 no se encuentre en la busqueda
            if (cliInit == null)
            {
                // Second lookup of the same identification through the string-based query, tried
                // only when the first returned null. If both miss, cliInit stays null and the
                // zero-value branch fails when it reads cli_identifi.
                cliInit = cliBllInit.GetClienteByIdentificacionStringYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            }
            gimInit = gimBllInit.GetGymById(tran.cdgimnasio);
            // The new collection reference is the current local time in yyMMddHHmmss form (12
            // digits) followed directly by the gym code and the identification. For example, gym 7
            // and identification "1020" append "71020" to the timestamp. There is no separator, so
            // the suffix does not split back into gym and identification on its own.
            string reference = DateTime.Now.ToString("yyMMddHHmmss") + cdgimnasio + (tranDet.det_strIdentificacion).ToString();
            eRespPago respPay = new eRespPago();
            int consecGeneral = 0;
            // Only an APPROVED request goes on to read the subscription status. Any other request
            // status is answered by getAnswerPetitionSubcription with that status string.
            switch (tI.status.status)
            {
                case "APPROVED":
                    switch (tI.subscription.status.status)
                    {
                        case "OK":


                            #region APROBADA
                            string tokenTarjeta = "";
                            string franquicia = "";

                            // Picks the card token and franchise out of the instrument key/value
                            // list. If a keyword appears twice, the last value wins; if it is
                            // absent, the variable stays an empty string.
                            foreach (var param in tI.subscription.instrument)
                            {
                                if (param.keyword == "token")
                                {
                                    tokenTarjeta = param.value;
                                }
                                if (param.keyword == "franchise")
                                {
                                    franquicia = param.value;
                                }
                            }

                            // The recurring-charge record is created before any charge is
                            // attempted, and its id is kept so that updateAutomaticDebit can
                            // enable that exact record once a payment is approved.
                            consecGeneral = saveAutomaticDebit(tI, referenceSubscription, cdgimnasio);
                            // Exact decimal comparison: only when both purchase values are zero is
                            // the gateway skipped. Even 0.01 in either value sends the flow to the
                            // collectPay branch.
                            if (tranDet.det_dcmValor_SI == 0.0M && tranDet.det_dcmValor_CI == 0.0M)
                            {
                                string status = "";

                                eSessionPay navSessionPay = new eSessionPay();
                                navSessionPay.requestID_String = tran.strTransactionId;
                                // With nothing to charge, the approval data comes from the stored
                                // transaction rather than from a gateway response, and the issuer
                                // name marks it as a promotional-code purchase.
                                string issuername = "Codigo Promocional";
                                string reason = tran.tran_strReasonCode;
                                string message = "Aprobada";
                                // The argument named valor carries the currency code, not an
                                // amount, matching the gateway branch where it is taken from
                                // amount.from.currency.
                                string valor = tran.tran_strTipoMoneda;

                                string cod = tran.tran_strCodigoFranquicia;
                                string method = getMethodByFranquiseAndPaymentGateway(cod, pgGym.PaymentGatewayID);

                                status = "APROBADA";
                                DatosPago datosp = new DatosPago();
                                PagoRegistroShop pr = new PagoRegistroShop();
                                if (!renueve)
                                {
                                    datosp = pr.getDatosPagoBySubscription(tran, tranDet, dateInit, reference);
                                }
                                else
                                {
                                    datosp = pr.getDatosPagoBySubscriptionRenovacion(tran, tranDet, dateInit, reference);
                                }
                                // The recurring charge is enabled only when the approved
                                // transaction is saved, but invoicing below runs whatever this
                                // call returns.
                                if (saveTransactionApproved(navSessionPay, datosp, status, tokenTarjeta, cod, issuername, reason, message, valor, method))
                                {
                                    updateAutomaticDebit(tranDet, consecGeneral);
                                }

                                // generateInvoice, below, either returns true or throws, so an
                                // invoicing failure normally reaches the caller as its exception.
                                if (generateInvoice(reference, cdgimnasio))
                                {
                                    LogPagosBll lpb = new LogPagosBll();
                                    Errores.dLogs dl = new Errores.dLogs();
                                    //Actualizar la finalización de la matrícula por débito automático
                                    updateDebitAccountActive(cliInit.cli_identifi, cdgimnasio);
                                    updateDebitAccountPreapertura(cliInit.cli_identifi, cdgimnasio, tranDet.det_intIdSucursal);
                                    // The client is set active and saved right after the
                                    // debit-account updates. A failed save throws after the
                                    // invoice already exists.
                                    cliInit.cli_estado = true;
                                    cliBllInit = new ClientesBll();

                                    if (!cliBllInit.UpdateCliente(cliInit))
                                    {
                                        throw new Exception("No se pudo actualizar el cliente");
                                    }
                                    // tran and tranDet are replaced by the records of the new
                                    // collection reference. From here on, getAnswerPaySubcription
                                    // and dataSubscription receive those records instead of the
                                    // subscription ones.
                                    tran = tb.GetTransactionByReferenciaused(reference, cdgimnasio);
                                    tranDet = tb.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                                    gim_detalle_factura factura = new gim_detalle_factura();
                                    DetalleFacturaBll dfBll = new DetalleFacturaBll();

                                    // The invoice number is found through the comprobante equal to
                                    // the reloaded transaction's reference and is handed to the
                                    // promotional-code handling.
                                    factura = dfBll.GetNumeroFactbyComprobante(tran.tran_strReferencia);

                                    managmentPromotionalCodes(tranDet, factura.det_factura);
                                }
                                else
                                {
                                    throw new Exception("Error al generar la factura");
                                }
                                respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            }
                            else
                            {
                                // Charges the stored card through the gym's gateway, using the
                                // subscription reference to find the card and the new reference
                                // for the charge. The result must contain at least one payment,
                                // because only payment[0] is read below.
                                TransactionInformationPlaceToPay tIPTP = paymentgatewayInit.collectPay(tI, cdgimnasio, referenceSubscription, reference);
                                string status = "";
                                string issuername = "";
                                string reason = "";
                                string message = "";
                                string valor = "";

                                // Each gateway outcome is stored with its Spanish status string
                                // through saveTransactionApproved, which is used for rejected,
                                // pending and failed payments too. Any other status records
                                // nothing here but still reaches processPay.
                                switch (tIPTP.payment[0].status.status)
                                {
                                    case "APPROVED":
                                        status = "APROBADA";
                                        DatosPago datosp = new DatosPago();
                                        PagoRegistroShop pr = new PagoRegistroShop();
                                        if (!renueve)
                                        {
                                            datosp = pr.getDatosPagoBySubscription(tran, tranDet, dateInit, reference);
                                        }
                                        else
                                        {
                                            datosp = pr.getDatosPagoBySubscriptionRenovacion(tran, tranDet, dateInit, reference);
                                        }
                                        eSessionPay nav = new eSessionPay();
                                        nav.requestID_String = tIPTP.requestId_String;
                                        issuername = tIPTP.payment[0].issuerName;
                                        reason = tIPTP.payment[0].status.reason;
                                        message = tIPTP.payment[0].status.message;
                                        valor = tIPTP.payment[0].amount.from.currency;

                                        string cod = tIPTP.payment[0].franchise;
                                        string method = getMethodByFranquiseAndPaymentGateway(cod, pgGym.PaymentGatewayID);

                                        // The authorization code is copied only for approved
                                        // payments; the other branches leave it unset.
                                        datosp.authorizationCUS = tIPTP.payment[0].authorization;

                                        // A currency that is null, empty or the literal text
                                        // "null" is stored as an empty string.
                                        if (valor == "" || valor == "null" || valor == null)
                                        {
                                            valor = "";
                                        }
                                        // Uses the card token from the subscription instrument
                                        // together with the franchise reported for the payment
                                        // itself.
                                        if (saveTransactionApproved(nav, datosp, status, tokenTarjeta, cod, issuername, reason, message, valor, method))
                                        {
                                            updateAutomaticDebit(tranDet, consecGeneral);
                                        }
                                        break;
                                    case "REJECTED":
                                        reason = tIPTP.payment[0].status.reason;
                                        message = tIPTP.payment[0].status.message;
                                        status = "RECHAZADA";
                                        datosp = new DatosPago();
                                        pr = new PagoRegistroShop();

                                        // Non-approved outcomes always build the non-renewal
                                        // payment data, whatever renueve says.
                                        datosp = pr.getDatosPagoBySubscription(tran, tranDet, dateInit, reference);

                                        eSessionPay navRejected = new eSessionPay();
                                        navRejected.requestID_String = tIPTP.requestId_String;

                                        // The return value is ignored here. The franchise comes
                                        // from the subscription instrument, and issuer name,
                                        // currency and method are stored empty.
                                        saveTransactionApproved(navRejected, datosp, status, tokenTarjeta, franquicia, "", reason, message, "", "");
                                        break;
                                    case "PENDING":
                                        reason = tIPTP.payment[0].status.reason;
                                        message = tIPTP.payment[0].status.message;
                                        status = "PENDIENTE";
                                        datosp = new DatosPago();
                                        pr = new PagoRegistroShop();

                                        datosp = pr.getDatosPagoBySubscription(tran, tranDet, dateInit, reference);

                                        eSessionPay navPending = new eSessionPay();
                                        navPending.requestID_String = tIPTP.requestId_String;

                                        saveTransactionApproved(navPending, datosp, status, tokenTarjeta, franquicia, "", reason, message, "", "");
                                        break;
                                    case "FAILED":
                                        reason = tIPTP.payment[0].status.reason;
                                        message = tIPTP.payment[0].status.message;
                                        status = "FALLIDA";
                                        datosp = new DatosPago();
                                        pr = new PagoRegistroShop();

                                        datosp = pr.getDatosPagoBySubscription(tran, tranDet, dateInit, reference);

                                        eSessionPay navFailed = new eSessionPay();
                                        navFailed.requestID_String = tIPTP.requestId_String;

                                        saveTransactionApproved(navFailed, datosp, status, tokenTarjeta, franquicia, "", reason, message, "", "");
                                        break;
                                }
                                // The final response for a charged subscription is built by
                                // processPay from the collection result and the new reference; the
                                // last argument is false here.
                                respPay = processPay(tIPTP, reference, cdgimnasio, dateInit, renueve, false);
                            }
                            // Overlays the subscription receipt fields and the subscription
                            // message on whichever response the branch produced.
                            respPay = dataSubscription(tI, respPay, tran, tranDet);

                            #endregion
                            break;
                        // A rejected, pending or failed subscription is answered without any
                        // charge or recurring-charge record. All three cases build the response
                        // the same way.
                        case "REJECTED":
                            respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            respPay = dataSubscription(tI, respPay, tran, tranDet);
                            break;
                        case "PENDING":
                            respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            respPay = dataSubscription(tI, respPay, tran, tranDet);
                            break;
                        case "FAILED":
                            respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            respPay = dataSubscription(tI, respPay, tran, tranDet);
                            break;
                        // An unrecognized subscription status leaves respPay as a new empty
                        // response, and dataSubscription is not applied.
                        default:
                            break;
                    }
                    break;
                default:
                    respPay = getAnswerPetitionSubcription(tI.status.status, tran, tranDet, cliInit, renueve);
                    respPay = dataSubscription(tI, respPay, tran, tranDet);
                    break;
            }


            return respPay;
        }

        /// <summary>
        /// Copies date, franchise, purchase type and receipt id from the given transaction records
        /// into resp and sets the subscription result title and message. The same object is
        /// returned. tI.subscription must be non-null, including when the request itself was not
        /// approved.
        /// </summary>
        private static eRespPago dataSubscription(TransactionInformationPlaceToPay tI, eRespPago resp, PEL_Transaccion tran, PEL_TransaccionDetalle tranDet)
        {
            resp.FechaSubs = tran.tran_dtmFecha.ToString();
            resp.FranquiciaSubs = tran.tran_strCodigoFranquicia;
            resp.DescripcionSubs = tranDet.det_strTipoCompra;
            resp.ReciboSubs = tran.strTransactionId.ToString();


            // Only FAILED, OK, REJECTED and PENDING set the title and message. Any other status
            // leaves whatever resp already held in those two fields.
            switch (tI.subscription.status.status)
            {
                case "FAILED":
                    resp.ResultadoTranSubs = "TRANSACCIÓN FALLIDA";
                    resp.MensajeNuevoSubs = "Su inscripción al débito automático ha sido fallida";
                    break;
                case "OK":
                    resp.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";
                    resp.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
                    break;
                case "REJECTED":
                    resp.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
                    resp.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
                    break;
                case "PENDING":
                    resp.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
                    resp.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";
                    break;
                default:
                    break;
            }

            return resp;
        }

        /// <summary>
        /// Variant of processPayBySubscription for the PAYU flow, with the same gateway selection,
        /// used-flag update and zero-value path. Differences: the collection reference is read from
        /// the stored transaction instead of being generated, the client is looked up only once,
        /// and the charge outcome is not recorded here but passed on to processPayPAYU.
        /// </summary>
        private static eRespPago processPayBySubscriptionPAYU(TransactionInformationPlaceToPay tI, string referenceSubscription, int cdgimnasio, string dateInit, bool renueve)
        {
            PaymentGateway pgGym = new PaymentGateway();
            PaymentGatewayBll cpg = new PaymentGatewayBll();
            pgGym = cpg.getPaymenGatewayByGym(cdgimnasio);
            IPaymentGateway paymentgatewayInit;

            if (pgGym != null && pgGym.Code != null)
            {
                switch (pgGym.Code)
                {
                    case "01":
                        paymentgatewayInit = new PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    case "02":
                        paymentgatewayInit = new PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        paymentgatewayInit = new PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionesBll tb = new PEL_TransaccionesBll();
            tranDet = tb.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            tran = tb.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            // As in the main variant, the subscription transaction is marked used and saved before
            // any status is checked.
            tran.tran_bitUsada = true;
            if (!tb.UpdateTransaccion(tran))
            {
                throw new Exception("No se pudo actualizar subscripción");
            }
            gim_clientes cliInit = new gim_clientes();
            ClientesBll cliBllInit = new ClientesBll();

            gim_gimnasio gimInit = new gim_gimnasio();
            GimnasioBll gimBllInit = new GimnasioBll();
            // Unlike the main variant there is no second lookup by string identification, so an
            // unmatched identification leaves cliInit null.
            cliInit = cliBllInit.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            gimInit = gimBllInit.GetGymById(tran.cdgimnasio);
            // The collection reference is the one already stored on the subscription transaction,
            // so the zero-value invoice and the charge both use that value rather than a
            // timestamp-based one.
            string reference = tran.ReferenceCollcet;
            eRespPago respPay = new eRespPago();
            int consecGeneral = 0;
            switch (tI.status.status)
            {
                case "APPROVED":
                    switch (tI.subscription.status.status)
                    {
                        case "OK":


                            #region APROBADA
                            string tokenTarjeta = "";
                            string franquicia = "";

                            foreach (var param in tI.subscription.instrument)
                            {
                                if (param.keyword == "token")
                                {
                                    tokenTarjeta = param.value;
                                }
                                if (param.keyword == "franchise")
                                {
                                    franquicia = param.value;
                                }
                            }
                            // Creates the recurring-charge record first and keeps its id for
                            // activation on approval.
                            consecGeneral = saveAutomaticDebit(tI, referenceSubscription, cdgimnasio);

                            // Same zero-value test as the main variant: both values must be
                            // exactly zero for the gateway to be skipped.
                            if (tranDet.det_dcmValor_SI == 0.0M && tranDet.det_dcmValor_CI == 0.0M)
                            {
                                string status = "";

                                eSessionPay navSessionPay = new eSessionPay();
                                navSessionPay.requestID_String = tran.strTransactionId;
                                string issuername = "Codigo Promocional";
                                string reason = tran.tran_strReasonCode;
                                string message = "Aprobada";
                                string valor = tran.tran_strTipoMoneda;

                                string cod = tran.tran_strCodigoFranquicia;
                                string method = getMethodByFranquiseAndPaymentGateway(cod, pgGym.PaymentGatewayID);

                                status = "APROBADA";
                                DatosPago datosp = new DatosPago();
                                PagoRegistroShop pr = new PagoRegistroShop();
                                if (!renueve)
                                {
                                    datosp = pr.getDatosPagoBySubscription(tran, tranDet, dateInit, reference);
                                }
                                else
                                {
                                    datosp = pr.getDatosPagoBySubscriptionRenovacion(tran, tranDet, dateInit, reference);
                                }
                                if (saveTransactionApproved(navSessionPay, datosp, status, tokenTarjeta, cod, issuername, reason, message, valor, method))
                                {
                                    updateAutomaticDebit(tranDet, consecGeneral);
                                }

                                // Returns true or throws, so the client and promotional-code
                                // updates below run only after an invoice was generated.
                                if (generateInvoice(reference, cdgimnasio))
                                {
                                    LogPagosBll lpb = new LogPagosBll();
                                    Errores.dLogs dl = new Errores.dLogs();
                                    //Acualizar la finalización de la matrícula por débito automático
                                    updateDebitAccountActive(cliInit.cli_identifi, cdgimnasio);
                                    updateDebitAccountPreapertura(cliInit.cli_identifi, cdgimnasio, tranDet.det_intIdSucursal);
                                    cliInit.cli_estado = true;
                                    cliBllInit = new ClientesBll();
                                    if (!cliBllInit.UpdateCliente(cliInit))
                                    {
                                        throw new Exception("No se pudo actualizar el cliente");
                                    }
                                    // The transaction records are reloaded by the collection
                                    // reference before the invoice number is looked up.
                                    tran = tb.GetTransactionByReferenciaused(reference, cdgimnasio);
                                    tranDet = tb.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                                    gim_detalle_factura factura = new gim_detalle_factura();
                                    DetalleFacturaBll dfBll = new DetalleFacturaBll();

                                    factura = dfBll.GetNumeroFactbyComprobante(tran.tran_strReferencia);
                                    managmentPromotionalCodes(tranDet, factura.det_factura);
                                }
                                else
                                {
                                    throw new Exception("Error al generar la factura");
                                }
                                respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            }
                            else
                            {
                                TransactionInformationPlaceToPay tIPAYU = new TransactionInformationPlaceToPay();
                                // Charges the stored card. Only payment[0] is inspected, so the
                                // gateway result must contain at least one payment.
                                tIPAYU = paymentgatewayInit.collectPay(tI, cdgimnasio, referenceSubscription, reference);
                                // On approval only the recurring charge is enabled. Recording the
                                // transaction and building the response are left to
                                // processPayPAYU.
                                switch (tIPAYU.payment[0].status.status)
                                {
                                    case "APPROVED":
                                        updateAutomaticDebit(tranDet, consecGeneral);
                                        break;
                                    default:
                                        break;
                                }
                                respPay = processPayPAYU(tIPAYU, reference, cdgimnasio, dateInit, renueve);
                            }
                            respPay = dataSubscription(tI, respPay, tran, tranDet);

                            #endregion
                            break;
                        case "REJECTED":
                            respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            respPay = dataSubscription(tI, respPay, tran, tranDet);
                            break;
                        case "PENDING":
                            respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            respPay = dataSubscription(tI, respPay, tran, tranDet);
                            break;
                        case "FAILED":
                            respPay = getAnswerPaySubcription(tI, tran, tranDet, cliInit, renueve);
                            respPay = dataSubscription(tI, respPay, tran, tranDet);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    // A request status other than APPROVED is answered by
                    // getAnswerPetitionSubcription and then decorated with the subscription
                    // fields.
                    respPay = getAnswerPetitionSubcription(tI.status.status, tran, tranDet, cliInit, renueve);
                    respPay = dataSubscription(tI, respPay, tran, tranDet);
                    break;
            }

            return respPay;
        }

        /// <summary>
        /// Resolves the payment form (for example TC or TD) for a franchise code under a given
        /// gateway ID. When no franchise matches the pair, it returns "TC"; for instance, an empty
        /// or unknown code yields "TC".
        /// </summary>
        private static string getMethodByFranquiseAndPaymentGateway(string franquise, int paymentGatewayID)
        {
            string method = "";
            Franquise franP = new Franquise();
            FranchiseBll franBll = new FranchiseBll();
            franP = franBll.getByCodeAndPaymentGateway(franquise, paymentGatewayID);
            if (franP != null)
            {
                method = franP.PaymentForm; //TC (Tarjeta de crédito), TD(Tarjeta débito)		
            }
            else
            {
                method = "TC";
            }
            return method;
        }

        /// <summary>
        /// Enables the recurring charge cr_id after disabling every charge the client already has
        /// in the gym, in that order. If the client's list includes the record for cr_id, reversing
        /// the order would switch the new charge off again.
        /// </summary>
        private static void updateAutomaticDebit(PEL_TransaccionDetalle tranDet, int cr_id)
        {
            PEL_CobrosRecurrentes cr = new PEL_CobrosRecurrentes();
            PEL_CobrosRecurrentesBll crb = new PEL_CobrosRecurrentesBll();

            // The gym code comes from the detail record passed in, so it must belong to the same
            // gym as cr_id.
            inhabilitarCobrosAntiguos(tranDet.det_strIdentificacion, tranDet.cdgimnasio);

            cr = crb.GetCobroByid(cr_id);
            // Loads the charge by id, sets it active and saves it. A missing id makes cr null and
            // the assignment throws.
            cr.cr_bitEstado = true;
            crb.Update(cr);
        }

        /// <summary>
        /// Turns off each recurring charge returned for the client and gym and logs a plan
        /// cancellation for each one. An empty list changes nothing.
        /// </summary>
        private static void inhabilitarCobrosAntiguos(string det_strIdentificacion, int cdgimnasio)
        {
            List<PEL_CobrosRecurrentes> crs = new List<PEL_CobrosRecurrentes>();
            PEL_CobrosRecurrentesBll crb = new PEL_CobrosRecurrentesBll();

            crs = crb.GetListCobrosByCliente(det_strIdentificacion, cdgimnasio);
            // The loop does not check cr_bitEstado, so each returned record, whatever its current
            // state, is saved as inactive and gets its own cancellation row.
            foreach (PEL_CobrosRecurrentes cob in crs)
            {
                crb = new PEL_CobrosRecurrentesBll();
                cob.cr_bitEstado = false;
                crb.Update(cob);

                CancelacionPlanBll cpBll = new CancelacionPlanBll(cdgimnasio);
                gim_CancelacionPlan cp = new gim_CancelacionPlan();

                cp.can_dtmFechaCancelacion = DateTime.Now;
                cp.can_intIdPlanCancelado = cob.cr_intIdPlan;
                cp.can_intIdSucursal = cob.cr_intIdSucursal;
                cp.can_strIdentificacionCliente = cob.cr_strIdentificacion;
                // Every cancellation written here has the fixed type "COMPRAR RENOVAR" and no
                // cancellation reason id. It is linked back to the charge through
                // can_id_recurrencia and to its plan and branch.
                cp.can_strTipoCancelacion = "COMPRAR RENOVAR";
                cp.cdgimnasio = cdgimnasio;
                cp.can_id_recurrencia = cob.cr_Id;
                cp.can_intIdMotivoCancel = null;
                cpBll.InsertCancelacionPlan(cp);
            }
        }

        /// <summary>
        /// Marks the transaction "EN PROCESO" before invoicing so that a concurrent or repeated
        /// call throws instead of invoicing twice. The mark is set in one conditional update, so
        /// of two calls at once only one gets it. If invoice generation throws, the flag stays set
        /// and later attempts keep being refused.
        /// </summary>
        private static bool generateInvoice(string referenceCollect, int cdgimnasio)
        {
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll tb = new PEL_TransaccionesBll();
            // tran is read before the in-process mark so that its reference is available to the
            // refusal message in the else branch.
            tran = tb.GetTransactionByReferencia(referenceCollect, cdgimnasio);
            tranDet = tb.GetTransactionDetalleByReferencia(referenceCollect, cdgimnasio);
            // MarcarEnProceso decides whether this call may invoice; everything that writes or
            // invoices runs only when it returns true.
            if (tb.MarcarEnProceso(referenceCollect, cdgimnasio))
            {
                // The loaded copy is also given the in-process status and saved, so the object
                // passed to generarFactura carries the same status as the stored row.
                tran.strTransaccionProcesada = "EN PROCESO";
                tb.updateTransaction(tran);
                if (generarFactura(tran, tranDet))
                {
                    // The row is read again instead of reusing tran, which was loaded before
                    // generarFactura ran, and only then is it set to "FACTURA GENERADA".
                    PEL_TransaccionesBll tblast = new PEL_TransaccionesBll(cdgimnasio);
                    PEL_Transaccion tranLast = new PEL_Transaccion();
                    tranLast = tblast.Get(referenceCollect, cdgimnasio);
                    tranLast.strTransaccionProcesada = "FACTURA GENERADA";
                    tblast.updateTransaction(tranLast);
                    return true;
                }
                else
                {
                    // A false result from generarFactura is turned into an exception, so the
                    // method never returns false.
                    throw new Exception("Su pago fue aprobado pero ocurrio un error al generra la factura");
                }
            }
            else
            {
                // The check above refuses both "EN PROCESO" and "FACTURA GENERADA", so this branch
                // fires while another run is marked as in progress or once the invoice already
                // exists.
                throw new Exception("Se encontro que la trasaccion: " + tran.tran_strReferencia + " ya se encuentra en proceso por favor espera un aproximado de 15 minutos mientras la pasarela termina el proceso");

            }
        }
        #endregion
    }
}
