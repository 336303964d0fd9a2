/*
 * Runs the payment step for a recurring automatic-debit subscription once the gateway has answered
 * the subscription request, for the card gateways behind the IPaymentGateway interface. Both
 * subscription flows pick the gym's gateway, mark the subscription transaction as used and load
 * the client. When the subscription is OK they register a recurring charge and then either record
 * a zero-value (promotional) payment directly or collect the first charge through the gateway. On
 * success, updateAutomaticDebit replaces the client's older recurring charges with the new one.
 * generateInvoice uses a status column on the transaction as a lock, so one collection reference
 * yields at most one invoice. dataSubscription adds the subscription outcome to whatever payment
 * answer was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Errores;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {

        /// <summary>
        /// Turns a gateway subscription answer into the eRespPago shown to the client. It builds
        /// its own collection reference from the clock, gym id and client identification. The outer
        /// switch reads the overall request status and the inner one reads the subscription status.
        /// Only the "APPROVED" + "OK" pair registers a recurring charge and moves money. Every
        /// branch that builds an answer ends with dataSubscription, so the subscription fields are
        /// always laid over the payment fields.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago processPayBySubscription(AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay tI, string referenceSubscription, int cdgimnasio, string dateInit, bool renueve)
        {
            global::NorriVo.Core.DAL.PaymentGateway paymentGateway = new global::NorriVo.Core.DAL.PaymentGateway();
            global::NorriVo.Core.BLL.PaymentGatewayBll paymentGatewayBll = new global::NorriVo.Core.BLL.PaymentGatewayBll();
            // The gateway configuration is read per gym. Its Code, not the gateway answer, decides
            // which IPaymentGateway implementation collects the first charge.
            paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);
            Solnotra.NorriVo.AppCode.PaymentGateway_.IPaymentGateway pg;
            if (paymentGateway != null && paymentGateway.Code != null)
            {
                // "01" and "03" both map to PlaceToPay and "02" maps to PAYU. Any other code, or a
                // missing configuration, throws before the subscription transaction is touched, so
                // a misconfigured gym leaves the subscription unused.
                switch (paymentGateway.Code)
                {
                    case "01":
                        pg = new AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    case "02":
                        pg = new AppCode.PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        pg = new AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            global::NorriVo.Core.DAL.PEL_TransaccionDetalle tranDet = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
            global::NorriVo.Core.DAL.PEL_Transaccion tran = new global::NorriVo.Core.DAL.PEL_Transaccion();
            global::NorriVo.Core.BLL.PEL_TransaccionesBll bll_tran = new global::NorriVo.Core.BLL.PEL_TransaccionesBll();
            // The detail and header are both looked up by the subscription reference and the gym.
            // Later steps take the client identification, sucursal and amounts from the detail,
            // and the gym id and stored gateway data from the header.
            tranDet = bll_tran.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            tran = bll_tran.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            // Marking the subscription transaction as used is saved before any charge is
            // registered. If that save fails, the method throws and no recurring charge is created
            // and no collection is attempted.
            tran.tran_bitUsada = true;
            if (!bll_tran.UpdateTransaccion(tran))
            {
                throw new Exception("No se pudo actualizar subscripción");
            }
            global::NorriVo.Core.DAL.gim_clientes cliente = new global::NorriVo.Core.DAL.gim_clientes();
            global::NorriVo.Core.BLL.ClientesBll clienteBll = new global::NorriVo.Core.BLL.ClientesBll();
            global::NorriVo.Core.DAL.gim_gimnasio gim = new global::NorriVo.Core.DAL.gim_gimnasio();
            global::NorriVo.Core.BLL.GimnasioBll gimBll = new global::NorriVo.Core.BLL.GimnasioBll();
            // The first lookup is by identification and gym. If it finds nothing, the same
            // identification is tried with the string-based lookup, and the result is used later
            // to activate the client.
            cliente = clienteBll.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            if (cliente == null)
            {
                cliente = clienteBll.GetClienteByIdentificacionStringYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            }
            gim = gimBll.GetGymById(tran.cdgimnasio);

            // The collection reference is twelve clock digits (yyMMddHHmmss), then the gym id,
            // then the identification. For gym 15 and identification "123" it ends in "15123"
            // after the timestamp. The promotional and gateway paths both store and invoice the
            // payment under this reference.
            string referenceCollcet = (DateTime.Now.ToString("yyMMddHHmmss") + cdgimnasio + tranDet.det_strIdentificacion).ToString();

            global::NorriVo.Core.Entidades.eRespPago resp = new global::NorriVo.Core.Entidades.eRespPago();
            // cr_id keeps the value 0 unless the subscription is OK and saveAutomaticDebit has
            // run. It only reaches updateAutomaticDebit on that path.
            int cr_id = 0;
            // The outer status is the status of the whole gateway request. Any value other than
            // "APPROVED" skips the subscription status and goes to getAnswerPetitionSubcription.
            switch (tI.status.status)
            {
                case "APPROVED":
                    switch (tI.subscription.status.status)
                    {
                        case "OK":
                            string token = "";
                            string franchise = "";
                            // The stored card token and franchise come from the instrument's
                            // keyword/value pairs. A keyword that appears twice keeps its last
                            // value, and a missing keyword leaves "". The franchise found here is
                            // used only in the non-approved collection records below.
                            foreach (AppCode.PaymentGateway_.Entities.PlaceToPay.processorFieldsPlaceToPay fiel in tI.subscription.instrument)
                            {
                                if (fiel.keyword == "token")
                                {
                                    token = fiel.value;
                                }
                                if (fiel.keyword == "franchise")
                                {
                                    franchise = fiel.value;
                                }
                            }
                            // The recurring charge is saved before any payment is attempted. Its
                            // id is kept so the same record can be switched on once a payment is
                            // stored as approved.
                            cr_id = saveAutomaticDebit(tI, referenceSubscription, cdgimnasio);
                            string descripcion = "";
                            string issuerName = "";
                            string reason = "";
                            string message = "";
                            string res = "";
                            string currency = "";
                            string paymentmethod = "";
                            // Both amounts zero means there is nothing to charge (the description
                            // records it as a promotional code). The payment is recorded as
                            // approved from data already on the subscription transaction, without
                            // calling the gateway.
                            if (tranDet.det_dcmValor_SI == 0 && tranDet.det_dcmValor_CI == 0)
                            {
                                descripcion = "";
                                issuerName = "";
                                reason = "";
                                message = "";
                                res = "";
                                currency = "";
                                paymentmethod = "";
                                AppCode.PaymentGateway_.Entities.eSessionPay session = new AppCode.PaymentGateway_.Entities.eSessionPay();
                                // With no gateway call on this path, the request id, reason code,
                                // currency and franchise code all come from the stored
                                // subscription transaction.
                                session.requestID_String = tran.strTransactionId;
                                descripcion = "Codigo Promocional";
                                reason = tran.tran_strReasonCode;
                                message = "Aprobada";
                                currency = tran.tran_strTipoMoneda;
                                string strFranquiciaCodigo = tran.tran_strCodigoFranquicia;
                                // The payment form is looked up from the franchise code and this
                                // gym's gateway id. Unknown franchises fall back to "TC" in
                                // getMethodByFranquiseAndPaymentGateway.
                                paymentmethod = getMethodByFranquiseAndPaymentGateway(strFranquiciaCodigo, paymentGateway.PaymentGatewayID);
                                res = "APROBADA";
                                AppCode.Pagos.DatosPago datos = new AppCode.Pagos.DatosPago();
                                AppCode.Pagos.PagoRegistroShop sal = new AppCode.Pagos.PagoRegistroShop();
                                // renueve picks the renewal variant of the payment data. Both
                                // variants receive the same transaction, detail, start date and
                                // new collection reference.
                                if (!renueve)
                                {
                                    datos = sal.getDatosPagoBySubscription(tran, tranDet, dateInit, referenceCollcet);
                                }
                                else
                                {
                                    datos = sal.getDatosPagoBySubscriptionRenovacion(tran, tranDet, dateInit, referenceCollcet);
                                }
                                // The recurring charge is switched on only if the approved
                                // transaction was saved. If the save returns false, the charge
                                // record from saveAutomaticDebit stays as saveAutomaticDebit left
                                // it.
                                if (saveTransactionApproved(session, datos, res, token, strFranquiciaCodigo, descripcion, reason, message, currency, paymentmethod))
                                {
                                    updateAutomaticDebit(tranDet, cr_id);
                                }
                                // generateInvoice either returns true or throws. A reference that
                                // is already being invoiced therefore stops the flow with its
                                // exception before the client is activated.
                                if (generateInvoice(referenceCollcet, cdgimnasio))
                                {
                                    global::NorriVo.Core.BLL.LogPagosBll log = new global::NorriVo.Core.BLL.LogPagosBll();
                                    dLogs dLog = new dLogs();
                                    // The client's debit account is activated, then the
                                    // pre-opening account for the purchase's sucursal, then the
                                    // client record itself. A failed client update throws after
                                    // the invoice already exists.
                                    updateDebitAccountActive(cliente.cli_identifi, cdgimnasio);
                                    updateDebitAccountPreapertura(cliente.cli_identifi, cdgimnasio, tranDet.det_intIdSucursal);
                                    cliente.cli_estado = true;
                                    clienteBll = new global::NorriVo.Core.BLL.ClientesBll();
                                    if (!clienteBll.UpdateCliente(cliente))
                                    {
                                        throw new Exception("No se pudo actualizar el cliente");
                                    }
                                    // From here on, tran and tranDet describe the collection
                                    // transaction found by referenceCollcet, not the subscription.
                                    // The answer and the subscription fields below are built from
                                    // the new payment.
                                    tran = bll_tran.GetTransactionByReferenciaused(referenceCollcet, cdgimnasio);
                                    tranDet = bll_tran.GetTransactionDetalleByReferencia(referenceCollcet, cdgimnasio);
                                    global::NorriVo.Core.DAL.gim_detalle_factura detF = new global::NorriVo.Core.DAL.gim_detalle_factura();
                                    global::NorriVo.Core.BLL.DetalleFacturaBll detBLL = new global::NorriVo.Core.BLL.DetalleFacturaBll();
                                    // The invoice number is found through the collection
                                    // transaction's reference. It is passed on so promotional-code
                                    // handling can link the code use to that invoice.
                                    detF = detBLL.GetNumeroFactbyComprobante(tran.tran_strReferencia);
                                    managmentPromotionalCodes(tranDet, detF.det_factura);

                                }
                                else
                                {
                                    throw new Exception("Error al generar la factura");
                                }
                                resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                                resp = dataSubscription(tI, resp, tran, tranDet);
                            }
                            else
                            {
                                // The first charge is collected through the gym's gateway with the
                                // stored subscription. Both references are sent, the subscription
                                // one to find the subscription and the new collection one for the
                                // payment.
                                AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay answerWompi = pg.collectPay(tI, cdgimnasio, referenceSubscription, referenceCollcet);
                                string response = "";
                                issuerName = "";
                                reason = "";
                                message = "";
                                currency = "";
                                paymentmethod = "";
                                // Only the first entry of the payment list is read. A status
                                // outside the four cases saves nothing here, but still goes on to
                                // processPay below.
                                switch (answerWompi.payment[0].status.status)
                                {
                                    case "APPROVED":
                                        response = "APROBADA";
                                        AppCode.Pagos.DatosPago datos = new AppCode.Pagos.DatosPago();
                                        AppCode.Pagos.PagoRegistroShop sal = new AppCode.Pagos.PagoRegistroShop();
                                        if (!renueve)
                                        {
                                            // Only the APPROVED case chooses the renewal variant
                                            // of the payment data. The other cases below call
                                            // getDatosPagoBySubscription directly.
                                            datos = sal.getDatosPagoBySubscription(tran, tranDet, dateInit, referenceCollcet);
                                        }
                                        else
                                        {
                                            datos = sal.getDatosPagoBySubscriptionRenovacion(tran, tranDet, dateInit, referenceCollcet);
                                        }
                                        AppCode.PaymentGateway_.Entities.eSessionPay session = new AppCode.PaymentGateway_.Entities.eSessionPay();
                                        session.requestID_String = answerWompi.requestId_String;
                                        issuerName = answerWompi.payment[0].issuerName;
                                        reason = answerWompi.payment[0].status.reason;
                                        message = answerWompi.payment[0].status.message;
                                        currency = answerWompi.payment[0].amount.from.currency;
                                        string strFranquiciaCodigo = answerWompi.payment[0].franchise;
                                        paymentmethod = getMethodByFranquiseAndPaymentGateway(strFranquiciaCodigo, paymentGateway.PaymentGatewayID);
                                        // The gateway's authorization code is copied into the
                                        // payment data so it is stored with the approved
                                        // transaction.
                                        datos.authorizationCUS = answerWompi.payment[0].authorization;
                                        // A null, empty or literal "null" currency is stored as an
                                        // empty string.
                                        if (!(currency != "" && currency != "null") || currency == null)
                                        {
                                            currency = "";
                                        }
                                        if (saveTransactionApproved(session, datos, response, token, strFranquiciaCodigo, issuerName, reason, message, currency, paymentmethod))
                                        {
                                            updateAutomaticDebit(tranDet, cr_id);
                                        }
                                        break;
                                    // A rejected collection is still recorded through
                                    // saveTransactionApproved, with the status "RECHAZADA", the
                                    // instrument's token and franchise, and empty issuer, currency
                                    // and payment method. The recurring charge is not switched on.
                                    case "REJECTED":
                                        reason = answerWompi.payment[0].status.reason;
                                        message = answerWompi.payment[0].status.message;
                                        response = "RECHAZADA";
                                        AppCode.Pagos.DatosPago datosR = new AppCode.Pagos.DatosPago();
                                        AppCode.Pagos.PagoRegistroShop salR = new AppCode.Pagos.PagoRegistroShop();
                                        datosR = salR.getDatosPagoBySubscription(tran, tranDet, dateInit, referenceCollcet);
                                        AppCode.PaymentGateway_.Entities.eSessionPay sessionR = new AppCode.PaymentGateway_.Entities.eSessionPay();
                                        sessionR.requestID_String = answerWompi.requestId_String;
                                        saveTransactionApproved(sessionR, datosR, response, token, franchise, "", reason, message, "", "");
                                        break;
                                    // The PENDING and FAILED cases reuse variables declared in the
                                    // APPROVED case, because a C# switch block shares one scope
                                    // across its sections. They differ from REJECTED only in the
                                    // status text saved.
                                    case "PENDING":

                                        reason = answerWompi.payment[0].status.reason;
                                        message = answerWompi.payment[0].status.message;
                                        response = "PENDIENTE";
                                        datos = new AppCode.Pagos.DatosPago();
                                        sal = new AppCode.Pagos.PagoRegistroShop();
                                        datos = sal.getDatosPagoBySubscription(tran, tranDet, dateInit, referenceCollcet);
                                        sessionR = new AppCode.PaymentGateway_.Entities.eSessionPay();
                                        sessionR.requestID_String = answerWompi.requestId_String;
                                        saveTransactionApproved(sessionR, datos, response, token, franchise, "", reason, message, "", "");

                                        break;
                                    case "FAILED":
                                        reason = answerWompi.payment[0].status.reason;
                                        message = answerWompi.payment[0].status.message;
                                        response = "FALLIDA";
                                        datos = new AppCode.Pagos.DatosPago();
                                        sal = new AppCode.Pagos.PagoRegistroShop();
                                        datos = sal.getDatosPagoBySubscription(tran, tranDet, dateInit, referenceCollcet);
                                        sessionR = new AppCode.PaymentGateway_.Entities.eSessionPay();
                                        sessionR.requestID_String = answerWompi.requestId_String;
                                        saveTransactionApproved(sessionR, datos, response, token, franchise, "", reason, message, "", "");
                                        break;
                                }
                                // The gateway answer and the collection reference go to
                                // processPay, which builds the payment part of the answer.
                                // dataSubscription then adds the subscription result from the
                                // original request.
                                resp = processPay(answerWompi, referenceCollcet, cdgimnasio, dateInit, renueve, false);
                                resp = dataSubscription(tI, resp, tran, tranDet);
                            }
                            break;
                        // Approved requests whose subscription was rejected, is pending or failed
                        // charge nothing and register no recurring charge. The answer is built
                        // from the subscription transaction alone.
                        case "REJECTED":
                            resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                            resp = dataSubscription(tI, resp, tran, tranDet);
                            break;
                        case "PENDING":
                            resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                            resp = dataSubscription(tI, resp, tran, tranDet);
                            break;
                        case "FAILED":
                            resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                            resp = dataSubscription(tI, resp, tran, tranDet);
                            break;
                    }
                    break;
                default:
                    resp = getAnswerPetitionSubcription(tI.status.status, tran, tranDet, cliente, renueve);
                    resp = dataSubscription(tI, resp, tran, tranDet);
                    break;
            }
            // If the request is APPROVED but the subscription status matches none of the four
            // cases, resp is still the empty eRespPago created above.
            return resp;
        }


        /// <summary>
        /// Copies the transaction date, franchise code, purchase type and transaction id into resp,
        /// then sets the subscription result and message by subscription status. The same resp
        /// instance is changed and returned. A status other than the four listed leaves the result
        /// and message fields as they were.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago dataSubscription(AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay tI, global::NorriVo.Core.Entidades.eRespPago resp, global::NorriVo.Core.DAL.PEL_Transaccion tran, global::NorriVo.Core.DAL.PEL_TransaccionDetalle tranDet)
        {
            resp.FechaSubs = tran.tran_dtmFecha.ToString();
            resp.FranquiciaSubs = tran.tran_strCodigoFranquicia;
            resp.DescripcionSubs = tranDet.det_strTipoCompra;
            resp.ReciboSubs = tran.tran_intTransactionId.ToString();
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

            }
            return resp;
        }

        /// <summary>
        /// PayU variant. It reuses the collection reference already stored on the subscription
        /// transaction instead of building one from the clock.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago processPayBySubscriptionPAYU(AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay tI, string referenceSubscription, int cdgimnasio, string dateInit, bool renueve)
        {
            global::NorriVo.Core.DAL.PaymentGateway paymentGateway = new global::NorriVo.Core.DAL.PaymentGateway();
            global::NorriVo.Core.BLL.PaymentGatewayBll paymentGatewayBll = new global::NorriVo.Core.BLL.PaymentGatewayBll();
            paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);
            Solnotra.NorriVo.AppCode.PaymentGateway_.IPaymentGateway pg;
            // Gateway selection and its two failure exceptions work the same as in
            // processPayBySubscription.
            if (paymentGateway != null && paymentGateway.Code != null)
            {
                switch (paymentGateway.Code)
                {
                    case "01":
                        pg = new AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    case "02":
                        pg = new AppCode.PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        pg = new AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            global::NorriVo.Core.DAL.PEL_TransaccionDetalle tranDet = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
            global::NorriVo.Core.DAL.PEL_Transaccion tran = new global::NorriVo.Core.DAL.PEL_Transaccion();
            global::NorriVo.Core.BLL.PEL_TransaccionesBll bll_tran = new global::NorriVo.Core.BLL.PEL_TransaccionesBll();
            tranDet = bll_tran.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            tran = bll_tran.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            tran.tran_bitUsada = true;
            if (!bll_tran.UpdateTransaccion(tran))
            {
                throw new Exception("No se pudo actualizar subscripción");
            }
            global::NorriVo.Core.DAL.gim_clientes cliente = new global::NorriVo.Core.DAL.gim_clientes();
            global::NorriVo.Core.BLL.ClientesBll clienteBll = new global::NorriVo.Core.BLL.ClientesBll();
            global::NorriVo.Core.DAL.gim_gimnasio gim = new global::NorriVo.Core.DAL.gim_gimnasio();
            global::NorriVo.Core.BLL.GimnasioBll gimBll = new global::NorriVo.Core.BLL.GimnasioBll();
            cliente = clienteBll.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            if (cliente == null)
            {
                cliente = clienteBll.GetClienteByIdentificacionStringYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            }
            gim = gimBll.GetGymById(tran.cdgimnasio);

            // Because the reference is read from the subscription transaction, the zero-value path
            // and generateInvoice look up and invoice under the reference stored with the
            // subscription.
            string referenceCollcet = tran.ReferenceCollcet;

            global::NorriVo.Core.Entidades.eRespPago resp = new global::NorriVo.Core.Entidades.eRespPago();
            int cr_id = 0;
            switch (tI.status.status)
            {
                case "APPROVED":
                    switch (tI.subscription.status.status)
                    {
                        case "OK":
                            string token = "";
                            string franchise = "";
                            foreach (AppCode.PaymentGateway_.Entities.PlaceToPay.processorFieldsPlaceToPay fiel in tI.subscription.instrument)
                            {
                                if (fiel.keyword == "token")
                                {
                                    token = fiel.value;
                                }
                                if (fiel.keyword == "franchise")
                                {
                                    franchise = fiel.value;
                                }
                            }
                            // As in the other flow, the recurring charge is registered before any
                            // payment, and its id is used only to switch it on after an approved
                            // payment.
                            cr_id = saveAutomaticDebit(tI, referenceSubscription, cdgimnasio);

                            // The zero-value path matches the other flow step for step: approved
                            // record, activation of the recurring charge, invoice, account and
                            // client activation, reload by collection reference, and
                            // promotional-code handling.
                            if (tranDet.det_dcmValor_SI == 0 && tranDet.det_dcmValor_CI == 0)
                            {
                                string response = "";
                                AppCode.Pagos.DatosPago datos;
                                AppCode.Pagos.PagoRegistroShop sal;
                                string descripcion = "";
                                string reason = "";
                                string message = "";
                                string currency = "";
                                string paymentmethod = "";
                                AppCode.PaymentGateway_.Entities.eSessionPay session = new AppCode.PaymentGateway_.Entities.eSessionPay();
                                session.requestID_String = tran.strTransactionId;
                                descripcion = "Codigo Promocional";
                                reason = tran.tran_strReasonCode;
                                message = "Aprobada";
                                currency = tran.tran_strTipoMoneda;
                                string strFranquiciaCodigo = tran.tran_strCodigoFranquicia;
                                paymentmethod = getMethodByFranquiseAndPaymentGateway(strFranquiciaCodigo, paymentGateway.PaymentGatewayID);
                                response = "APROBADA";
                                datos = new AppCode.Pagos.DatosPago();
                                sal = new AppCode.Pagos.PagoRegistroShop();
                                if (!renueve)
                                {
                                    datos = sal.getDatosPagoBySubscription(tran, tranDet, dateInit, referenceCollcet);
                                }
                                else
                                {
                                    datos = sal.getDatosPagoBySubscriptionRenovacion(tran, tranDet, dateInit, referenceCollcet);
                                }

                                if (saveTransactionApproved(session, datos, response, token, strFranquiciaCodigo, descripcion, reason, message, currency, paymentmethod))
                                {
                                    updateAutomaticDebit(tranDet, cr_id);
                                }

                                if (generateInvoice(referenceCollcet, cdgimnasio))
                                {
                                    global::NorriVo.Core.BLL.LogPagosBll log = new global::NorriVo.Core.BLL.LogPagosBll();
                                    dLogs dLog = new dLogs();
                                    updateDebitAccountActive(cliente.cli_identifi, cdgimnasio);
                                    updateDebitAccountPreapertura(cliente.cli_identifi, cdgimnasio, tranDet.det_intIdSucursal);
                                    cliente.cli_estado = true;
                                    clienteBll = new global::NorriVo.Core.BLL.ClientesBll();
                                    if (!clienteBll.UpdateCliente(cliente))
                                    {
                                        throw new Exception("No se pudo actualizar el cliente");
                                    }
                                    tran = bll_tran.GetTransactionByReferenciaused(referenceCollcet, cdgimnasio);
                                    tranDet = bll_tran.GetTransactionDetalleByReferencia(referenceCollcet, cdgimnasio);
                                    global::NorriVo.Core.DAL.gim_detalle_factura detF = new global::NorriVo.Core.DAL.gim_detalle_factura();
                                    global::NorriVo.Core.BLL.DetalleFacturaBll detBLL = new global::NorriVo.Core.BLL.DetalleFacturaBll();
                                    detF = detBLL.GetNumeroFactbyComprobante(tran.tran_strReferencia);
                                    managmentPromotionalCodes(tranDet, detF.det_factura);
                                }
                                else
                                {
                                    throw new Exception("Error al generar la factura");
                                }
                                resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                                resp = dataSubscription(tI, resp, tran, tranDet);
                            }
                            else
                            {
                                AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay answerWompi = pg.collectPay(tI, cdgimnasio, referenceSubscription, referenceCollcet);
                                // The recurring charge is switched on as soon as the gateway
                                // reports the first payment approved. No transaction record is
                                // saved here, so storing the payment is left to processPayPAYU.
                                switch (answerWompi.payment[0].status.status)
                                {
                                    case "APPROVED":
                                        updateAutomaticDebit(tranDet, cr_id);
                                        break;
                                }
                                // Unlike processPay in the other flow, processPayPAYU takes no
                                // trailing flag. Its answer is then completed with the
                                // subscription fields.
                                resp = processPayPAYU(answerWompi, referenceCollcet, cdgimnasio, dateInit, renueve);
                                resp = dataSubscription(tI, resp, tran, tranDet);
                            }

                            break;
                        case "REJECTED":
                            resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                            resp = dataSubscription(tI, resp, tran, tranDet);
                            break;
                        case "PENDING":
                            resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                            resp = dataSubscription(tI, resp, tran, tranDet);
                            break;
                        case "FAILED":
                            resp = getAnswerPaySubcription(tI, tran, tranDet, cliente, renueve);
                            resp = dataSubscription(tI, resp, tran, tranDet);
                            break;
                    }
                    break;
                default:
                    resp = getAnswerPetitionSubcription(tI.status.status, tran, tranDet, cliente, renueve);
                    resp = dataSubscription(tI, resp, tran, tranDet);
                    break;
            }
            return resp;
        }

        /// <summary>
        /// Maps a franchise code to the payment form configured for one gateway. A missing mapping
        /// yields "TC" rather than null, so callers always get a non-null string to store.
        /// </summary>
        private static string getMethodByFranquiseAndPaymentGateway(string franquise, int paymentGatewayID)
        {
            string paymentMethod = "";
            global::NorriVo.Core.DAL.Franquise franq = new global::NorriVo.Core.DAL.Franquise();
            global::NorriVo.Core.BLL.FranchiseBll franBLL = new global::NorriVo.Core.BLL.FranchiseBll();
            franq = franBLL.getByCodeAndPaymentGateway(franquise, paymentGatewayID);
            if (franq != null)
            {
                paymentMethod = franq.PaymentForm;
            }
            else
            {
                paymentMethod = "TC";
            }
            return paymentMethod;
        }

        /// <summary>
        /// Makes the given recurring charge the client's only active one. Every charge found for
        /// the client and gym is disabled first, then the record with cr_id is loaded and enabled.
        /// </summary>
        private static void updateAutomaticDebit(global::NorriVo.Core.DAL.PEL_TransaccionDetalle tranDet, int cr_id)
        {
            global::NorriVo.Core.DAL.PEL_CobrosRecurrentes cob;
            global::NorriVo.Core.BLL.PEL_CobrosRecurrentesBll cobBll = new global::NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();
            // The order matters: if the lookup in the next method also returns the new record,
            // enabling it first would let the loop turn it off again.
            inhabilitarCobrosAntiguos(tranDet.det_strIdentificacion, tranDet.cdgimnasio);
            cob = cobBll.GetCobroByid(cr_id);
            cob.cr_bitEstado = true;
            cobBll.Update(cob);
        }

        /// <summary>
        /// Disables every recurring charge listed for the identification and gym and writes a
        /// cancellation record for each. An empty list changes nothing.
        /// </summary>
        private static void inhabilitarCobrosAntiguos(string det_strIdentificacion, int cdgimnasio)
        {
            List<global::NorriVo.Core.DAL.PEL_CobrosRecurrentes> lsCobros = new List<global::NorriVo.Core.DAL.PEL_CobrosRecurrentes>();
            global::NorriVo.Core.BLL.PEL_CobrosRecurrentesBll cobroBll = new global::NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();
            lsCobros = cobroBll.GetListCobrosByCliente(det_strIdentificacion, cdgimnasio);
            foreach (global::NorriVo.Core.DAL.PEL_CobrosRecurrentes cob in lsCobros)
            {
                cobroBll = new global::NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();
                cob.cr_bitEstado = false;
                cobroBll.Update(cob);
                global::NorriVo.Core.BLL.CancelacionPlanBll canBll = new global::NorriVo.Core.BLL.CancelacionPlanBll(cdgimnasio);
                global::NorriVo.Core.DAL.gim_CancelacionPlan canP = new global::NorriVo.Core.DAL.gim_CancelacionPlan();
                // Each cancellation records the time, plan, sucursal and identification of the
                // disabled charge, with the type "COMPRAR RENOVAR". can_id_recurrencia links it
                // back to the charge id.
                canP.can_dtmFechaCancelacion = DateTime.Now;
                canP.can_intIdPlanCancelado = cob.cr_intIdPlan;
                canP.can_intIdSucursal = cob.cr_intIdSucursal;
                canP.can_strIdentificacionCliente = cob.cr_strIdentificacion;
                canP.can_strTipoCancelacion = "COMPRAR RENOVAR";
                canP.cdgimnasio = cdgimnasio;
                canP.can_id_recurrencia = cob.cr_Id;
                // No cancellation reason is set, because these charges are being replaced by a new
                // subscription rather than cancelled by the client.
                canP.can_intIdMotivoCancel = null;
                canBll.InsertCancelacionPlan(canP);
            }
        }

        /// <summary>
        /// Invoices the transaction stored under a collection reference. It returns true when the
        /// invoice was generated and throws in every other case.
        /// </summary>
        private static bool generateInvoice(string referenceCollect, int cdgimnasio)
        {
            global::NorriVo.Core.DAL.PEL_Transaccion transaction = new global::NorriVo.Core.DAL.PEL_Transaccion();
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle transactionDetail = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
            global::NorriVo.Core.BLL.PEL_TransaccionesBll transactionBll = new global::NorriVo.Core.BLL.PEL_TransaccionesBll();
            // The header is read before the lock is taken. The exception message in the else
            // branch takes its reference from this copy.
            transaction = transactionBll.GetTransactionByReferencia(referenceCollect, cdgimnasio);
            transactionDetail = transactionBll.GetTransactionDetalleByReferencia(referenceCollect, cdgimnasio);
            // The "EN PROCESO" mark works as a lock: it is set in one conditional update, so of
            // two calls for the same reference at once only one sets it and the other throws
            // instead of issuing a second invoice. "FACTURA GENERADA" is refused the same way, so
            // an invoiced reference is not invoiced again.
            if (transactionBll.MarcarEnProceso(referenceCollect, cdgimnasio))
            {
                // The status is saved before the invoice is generated. If invoice generation
                // throws, the transaction stays "EN PROCESO" and every later call for this
                // reference lands in the else branch.
                transaction.strTransaccionProcesada = "EN PROCESO";
                transactionBll.updateTransaction(transaction);
                if (generarFactura(transaction, transactionDetail))
                {
                    // After generarFactura succeeds, a BLL built for this gym reloads the row. The
                    // final status is written to that fresh copy, not to the object changed before
                    // invoicing.
                    global::NorriVo.Core.BLL.PEL_TransaccionesBll transactiosnBLL = new global::NorriVo.Core.BLL.PEL_TransaccionesBll(cdgimnasio);
                    global::NorriVo.Core.DAL.PEL_Transaccion trans = new global::NorriVo.Core.DAL.PEL_Transaccion();
                    trans = transactiosnBLL.Get(referenceCollect, cdgimnasio);
                    trans.strTransaccionProcesada = "FACTURA GENERADA";
                    transactiosnBLL.updateTransaction(trans);
                    return true;
                }
                // generarFactura returning false leaves the transaction "EN PROCESO", like a
                // thrown exception. The payment itself is not undone.
                throw new Exception("Su pago fue aprobado pero ocurrio un error al generra la factura");
            }
            else
            {
                // This is the message a second concurrent call or a repeat call for an invoiced
                // reference receives.
                throw new Exception("Se encontro que la trasaccion: " + transaction.tran_strReferencia + " ya se encuentra en proceso por favor espera un aproximado de 15 minutos mientras la pasarela termina el proceso");
            }
        }
    }
}
