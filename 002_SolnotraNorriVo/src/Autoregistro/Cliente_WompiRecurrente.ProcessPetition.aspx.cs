/*
 * Registers a client's pending gym-plan payment and builds the answer and redirect addresses the
 * payment flow uses next. processPetition and processPetitionDataFast receive a DatosPago plus an
 * already-pending transaction (found via hasTransactionPending). With none pending, they open a
 * payment session, build the answer-page query string for the automaticDebit mode, save a
 * PENDIENTE transaction, and return the response. With one pending, they throw and tell the client
 * how many minutes to wait. The three save methods each build a PEL_Transaccion header and a
 * PEL_TransaccionDetalle from DatosPago and the gym's merchant data, insert both, then write a
 * payment log entry.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;


using NorriVo.Core.DAL;

using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Errores;



using NorriVo.Core.Entidades;

using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;


using NorriVo.Core.BLL;
using System.Configuration;
using System.Web.Configuration;
using OpenPay;
using System.Web.Services;
using System.Web.Script.Serialization;
using MP = MercadoPago;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        #region Metodos

        /// <summary>
        /// Returns a RespuestaRegistro only when tran is null, meaning no pending transaction
        /// exists for this client. Otherwise it always throws the wait message. The caller is
        /// expected to pass the result of hasTransactionPending here.
        /// </summary>
        private static RespuestaRegistro processPetition(DatosPago dp, bool renueve, gim_gimnasio gym, global::NorriVo.Core.DAL.PEL_Transaccion tran, bool debitAccount)
        {
            //entity session for save
            if (tran == null)
            {
                // The session is opened before the mode branches because every branch, including
                // mode 3 and any unmatched mode, ends up reading sPay.processUrl for PageRedirect.
                eSessionPay sPay = getSessionPayment(dp, renueve);

                RespuestaRegistro resp = new RespuestaRegistro();

                // automaticDebit selects the flow: 2 is subscription, 1 is single payment and 3 is
                // the debit mode. For any other value no branch runs, so Type and PageAnswerPay
                // keep whatever RespuestaRegistro starts with, and only payCode and PageRedirect
                // are filled.
                if (dp.automaticDebit == 2)//if have subscription
                {
                    resp.Type = 1;
                    // The answer page is the request's scheme-and-host, then the application path,
                    // then the gym's configured response page. The query carries gym id,
                    // reference, mode, start date as yyyy-MM-dd and the renewal flag in lower
                    // case, so true becomes "true". Branch, plan and client ids follow.
                    resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gym.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio
                                                + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                                + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()
                                                + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient;

                    // The subscription save's boolean result decides whether the method continues.
                    // A false result becomes the generic transaction error, so no response is
                    // returned.
                    if (saveTransactionPendingSubscription(sPay, dp))
                    {

                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }
                }
                else if (dp.automaticDebit == 1)// if one payment but it's not subscription 
                {
                    // Type 1 is shared by the subscription and single-payment branches. Only the
                    // mode 3 branch sets Type 3.
                    resp.Type = 1;
                    // Same query as the subscription branch plus debitAccount in lower case. This
                    // is the only branch that forwards that flag to the answer page.
                    resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/" + gym.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio
                                                + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                                + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()
                                                + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient
                                                + "&debitAccount=" + debitAccount.ToString().ToLower();


                    // saveTransactionPending (below) returns true or throws on its own. The false
                    // branch only turns a false result into the generic error.
                    if (saveTransactionPending(sPay, dp))
                    {
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }



                }
                else if (dp.automaticDebit == 3)
                {
                    // Mode 3 saves no transaction here. Its answer URL also carries the plan value
                    // with and without IVA, btnClose=true and the activity promo code. This lets
                    // the answer page show the amounts without a stored detail row.
                    resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/" + gym.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio
                                               + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                               + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()
                                               + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient + "&ValuePlan=" + dp.value_CI + "&ValuePlanWithOutIva=" + dp.value_SI + "&btnClose=true"
                                               + "&strCodigoPromoActividad=" + dp.actPromoCode;

                    // Type is assigned after PageAnswerPay in this branch. The order has no effect
                    // because neither value reads the other.
                    resp.Type = 3;
                }
                //securing
                resp.payCode = getPayCode(dp);

                // The redirect target comes from the payment session and not from the gym data.
                // The client is sent to the session's process URL while PageAnswerPay is where the
                // flow returns.
                resp.PageRedirect = sPay.processUrl.ToString();

                return resp;
            }

            // An empty MinutesLiveSessionTransaction setting falls back to 5. For example "" gives
            // 5 and "10" gives 10. The number is only shown in the message and enforces no timeout
            // here.
            int minutesLive = Convert.ToInt32(ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
            // The message names the pending transaction's reference so the client knows which
            // payment blocks the new one.
            throw new Exception("La referencia " + tran.tran_strReferencia + " está en proceso de pago debe esperar " + minutesLive + " minutos");
        }

        /// <summary>
        /// Looks up the client's transaction in state PENDIENTE for the given gym. Both
        /// processPetition variants read a null result as "nothing pending" and go on to create a
        /// new transaction.
        /// </summary>
        private static global::NorriVo.Core.DAL.PEL_Transaccion hasTransactionPending(string identifiClient, int cdgimnasio)
        {
            PEL_TransaccionesBll tranBll = new PEL_TransaccionesBll(cdgimnasio);
            global::NorriVo.Core.DAL.PEL_Transaccion tran = new global::NorriVo.Core.DAL.PEL_Transaccion();
            // The instance created just above is replaced by the query result. The value returned
            // is whatever GetTransactionByClientGymAndState gives back, including null.
            tran = tranBll.GetTransactionByClientGymAndState(identifiClient, cdgimnasio, "PENDIENTE");
            return tran;
        }

        /// <summary>
        /// Follows the same steps and builds the same URLs as processPetition, including the
        /// subscription and single-payment saves. It also throws the same wait message when tran is
        /// not null.
        /// </summary>
        private static RespuestaRegistro processPetitionDataFast(DatosPago dp, bool renueve, gim_gimnasio gym, global::NorriVo.Core.DAL.PEL_Transaccion tran, bool debitAccount)
        {
            //entity session for save
            if (tran == null)
            {
                eSessionPay sPay = getSessionPayment(dp, renueve);

                RespuestaRegistro resp = new RespuestaRegistro();

                if (dp.automaticDebit == 2)//if have subscription
                {
                    resp.Type = 1;
                    resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gym.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio
                                                + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                                + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()
                                                + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient;

                    if (saveTransactionPendingSubscription(sPay, dp))
                    {

                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }
                }
                else if (dp.automaticDebit == 1)// if one payment but it's not subscription 
                {
                    resp.Type = 1;
                    resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/" + gym.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio
                                                + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                                + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()
                                                + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient
                                                + "&debitAccount=" + debitAccount.ToString().ToLower();


                    if (saveTransactionPending(sPay, dp))
                    {
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }



                }
                else if (dp.automaticDebit == 3)
                {
                    resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/" + gym.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio
                                               + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                               + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()
                                               + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient + "&ValuePlan=" + dp.value_CI + "&ValuePlanWithOutIva=" + dp.value_SI + "&btnClose=true"
                                               + "&strCodigoPromoActividad=" + dp.actPromoCode;

                    resp.Type = 3;
                }
                //securing
                resp.payCode = getPayCode(dp);

                // As in processPetition, PageRedirect is read from the session for every mode, so
                // sPay must carry a processUrl.
                resp.PageRedirect = sPay.processUrl.ToString();

                return resp;
            }

            int minutesLive = Convert.ToInt32(ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
            throw new Exception("La referencia " + tran.tran_strReferencia + " está en proceso de pago debe esperar " + minutesLive + " minutos");
        }

        /// <summary>
        ///Method for save transactions pending in payments gateway
        /// </summary> 
        private static bool saveTransactionPending(eSessionPay sessionPay, DatosPago dp)
        {
            // The payment-type label stored on the header comes from automaticDebit. A value
            // outside 1 to 3 leaves it as an empty string.
            string tipoPago = "";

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
            }

            Funciones fn = new Funciones();

            dLogs errorHand = new dLogs();

            // Merchant credentials are looked up per gym, branch and payment mode. Each mode of
            // the same branch can therefore use different identifier, key, merchant, account and
            // payment-method values.
            DataCommerceBll dataCommerceBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dataCommerceGym = new eDataCommerce();
            dataCommerceGym = dataCommerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            global::NorriVo.Core.DAL.PEL_Transaccion tran = new global::NorriVo.Core.DAL.PEL_Transaccion();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            // A fixed transaction id of 1 is stored, and the gateway's own request id goes into
            // strTransactionId. When the session has no request id, "1" is stored instead.
            tran.tran_intTransactionId = 1;
            tran.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            tran.tran_modificado = 1;
            // The PENDIENTE state is what hasTransactionPending searches for. A row saved here
            // blocks new requests from the same client at the same gym until its state changes.
            tran.tran_strEstado = "PENDIENTE";
            tran.tran_strReferencia = dp.reference;
            tran.tran_strTipoPago = tipoPago;
            tran.tran_Identificador = dataCommerceGym.identifier;
            tran.tran_LlaveTransaccional = dataCommerceGym.transactionalKey;
            // The MD5 key and all gateway-result fields start empty. Only the merchant data and
            // the gateway id are known before the payment is processed.
            tran.tran_LlaveMD5 = "";
            tran.MerchantID = dataCommerceGym.merchantID;
            tran.AccountID = dataCommerceGym.accountID;
            tran.PaymentMethodID = dataCommerceGym.paymentMethodID;
            tran.tran_strAutorizacion_CUS = "";
            tran.tran_strCodigoFranquicia = "";
            tran.tran_strMedioPago = "";
            tran.tran_strNombreBanco = "";
            tran.tran_strReasonCode = "";
            tran.tran_strReasonText = "";
            tran.tran_strTipoMoneda = "";
            tran.tran_strTokenUtilizado = "";
            // The gateway id is resolved from the gym alone, while the credentials above also
            // depend on branch and mode.
            tran.tran_PaymentGatewayId = fn.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            // The detail row keeps amounts, plan, branch, start date and referral, agreement and
            // promo codes. It stores them with the same reference as the header.
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle detail = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
            detail.cdgimnasio = dp.cdgimnasio;

            detail.det_dcmValor_CI = dp.value_CI;//valor con iva - ConIva  
            detail.det_dcmValor_SI = dp.value_SI;//valor sin iva - SinIva
            detail.det_dcmValorAdi_CI = dp.valueAdi_CI; //valor adicional con iva ConIva
            detail.det_dcmValorAdi_SI = dp.valueAdi_SI; // valor adicional sin iva SinIva
            detail.det_dtmFechaInicio = dp.initDate;
            detail.det_intIdPlan = dp.idPlan;
            detail.det_intIdSucursal = dp.idBranch;
            detail.det_modificado = 1;
            detail.det_strCodigoReferido = dp.referredCode;
            detail.det_strCodigoConvenio = dp.aggreementCode;
            detail.det_strCodigoPromoActividad = dp.actPromoCode;

            global::NorriVo.Core.DAL.gim_clientes objClient = new gim_clientes();
            ClientesBll clientBll = new ClientesBll(dp.cdgimnasio);
            // The client is first looked up by identification within the gym, then by
            // identification string. If both fail, the raw input is used. Either way the value is
            // trimmed, so " 123 " is stored as "123".
            objClient = clientBll.GetClienteByIdentificacionYGym(dp.idClient.Trim(), dp.cdgimnasio);
            if (objClient == null)
                objClient = clientBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);

            if (objClient != null)
                detail.det_strIdentificacion = objClient.cli_identifi.ToString().Trim();
            else
                detail.det_strIdentificacion = dp.idClient.Trim();

            // The membership identification is always stored empty in this save.
            detail.det_strIdentificacionMemb = "";
            detail.det_strNombrePlan = dp.namePLan;
            detail.det_strNombreSucursal = dp.nameBranch;
            detail.det_strTipoCompra = dp.description;
            detail.FK_strReferencia = dp.reference; //referencia como foreign key
            detail.det_intAdminCashingId = dp.cashingAdminId;
            detail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            detail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // The header and its detail are inserted together in a single call. Success triggers
            // the payment log, and failure throws instead of returning false.
            if (transBll.InsertTransaction(tran, detail))
            {
                LogPagosBll logBell = new LogPagosBll();
                // A failed log insert (any result other than 1) is only written to the error log.
                // The method still returns true because the transaction itself was stored.
                if (logBell.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio) != 1)
                    errorHand.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());

                return true;
            }
            else
            {
                // Reaching this line means the insert reported failure. The message quotes
                // tran_intTransactionId, which is 1 for every row built by this method.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Builds and stores the same header and detail as saveTransactionPending but takes no
        /// payment session. tran_intTransactionId and strTransactionId are left unassigned.
        /// </summary>
        private static bool saveTransactionPendingDatafast(DatosPago dp)
        {
            string tipoPago = "";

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
            }

            // The payment-type mapping and merchant lookup above match saveTransactionPending, so
            // mode 2 is again labelled RECURRENTE.
            Funciones fn = new Funciones();

            dLogs errorHand = new dLogs();

            DataCommerceBll dataCommerceBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dataCommerceGym = new eDataCommerce();
            dataCommerceGym = dataCommerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            global::NorriVo.Core.DAL.PEL_Transaccion tran = new global::NorriVo.Core.DAL.PEL_Transaccion();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            tran.tran_modificado = 1;
            tran.tran_strEstado = "PENDIENTE";
            tran.tran_strReferencia = dp.reference;
            tran.tran_strTipoPago = tipoPago;
            tran.tran_Identificador = dataCommerceGym.identifier;
            tran.tran_LlaveTransaccional = dataCommerceGym.transactionalKey;
            tran.tran_LlaveMD5 = "";
            tran.MerchantID = dataCommerceGym.merchantID;
            tran.AccountID = dataCommerceGym.accountID;
            tran.PaymentMethodID = dataCommerceGym.paymentMethodID;
            tran.tran_strAutorizacion_CUS = "";
            tran.tran_strCodigoFranquicia = "";
            tran.tran_strMedioPago = "";
            tran.tran_strNombreBanco = "";
            tran.tran_strReasonCode = "";
            tran.tran_strReasonText = "";
            tran.tran_strTipoMoneda = "";
            tran.tran_strTokenUtilizado = "";
            tran.tran_PaymentGatewayId = fn.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            global::NorriVo.Core.DAL.PEL_TransaccionDetalle detail = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
            detail.cdgimnasio = dp.cdgimnasio;

            detail.det_dcmValor_CI = dp.value_CI;//valor con iva - ConIva  
            detail.det_dcmValor_SI = dp.value_SI;//valor sin iva - SinIva
            detail.det_dcmValorAdi_CI = dp.valueAdi_CI; //valor adicional con iva ConIva
            detail.det_dcmValorAdi_SI = dp.valueAdi_SI; // valor adicional sin iva SinIva
            detail.det_dtmFechaInicio = dp.initDate;
            detail.det_intIdPlan = dp.idPlan;
            detail.det_intIdSucursal = dp.idBranch;
            detail.det_modificado = 1;
            detail.det_strCodigoReferido = dp.referredCode;
            detail.det_strCodigoConvenio = dp.aggreementCode;
            detail.det_strCodigoPromoActividad = dp.actPromoCode;

            global::NorriVo.Core.DAL.gim_clientes objClient = new gim_clientes();
            ClientesBll clientBll = new ClientesBll(dp.cdgimnasio);
            // The client lookup works as in saveTransactionPending: first by identification and
            // gym, then by identification string, else the trimmed input.
            objClient = clientBll.GetClienteByIdentificacionYGym(dp.idClient.Trim(), dp.cdgimnasio);
            if (objClient == null)
                objClient = clientBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);

            if (objClient != null)
                detail.det_strIdentificacion = objClient.cli_identifi.ToString().Trim();
            else
                detail.det_strIdentificacion = dp.idClient.Trim();

            detail.det_strIdentificacionMemb = "";
            detail.det_strNombrePlan = dp.namePLan;
            detail.det_strNombreSucursal = dp.nameBranch;
            detail.det_strTipoCompra = dp.description;
            detail.FK_strReferencia = dp.reference; //referencia como foreign key
            detail.det_intAdminCashingId = dp.cashingAdminId;
            detail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            detail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // After a successful insert, the promo code step runs before the payment log. If it
            // throws, no log entry is written and the method does not return true.
            if (transBll.InsertTransaction(tran, detail))
            {
                // Validamos si la transaccion tiene codigo promocional  19-10-2022
                if (detail != null && detail.det_strCodigoPromoActividad != null && detail.det_strCodigoPromoActividad != "")
                {

                    // The promo code update is keyed by gym, code and the identification stored on
                    // the detail. That identification may be the client's stored one rather than
                    // the raw input.
                    validatePromotionalCodePromoUpdate(detail.cdgimnasio, detail.det_strCodigoPromoActividad, detail.det_strIdentificacion);

                }



                // As in the other saves, a failed log insert only writes an error line and does
                // not change the return value.
                LogPagosBll logBell = new LogPagosBll();
                if (logBell.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio) != 1)
                    errorHand.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());

                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Stores a pending subscription transaction for the MercadoPago flow. It labels mode 2 as
        /// SUBSCRIPCIÓN instead of RECURRENTE, and fixes the purchase type instead of taking
        /// dp.description.
        /// </summary>
        private static bool saveTransactionSubscriptionMercadoPago(DatosPago dp)
        {

            string tipoPago = "";

            switch (dp.automaticDebit)
            {
                case 1:
                    tipoPago = "UNICO";
                    break;
                case 2:
                    // This label differs from the one stored by the other two saves for the same
                    // mode 2.
                    tipoPago = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    tipoPago = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones fn = new Funciones();

            dLogs errorHand = new dLogs();

            // setup  

            global::NorriVo.Core.DAL.PEL_Transaccion tran = new global::NorriVo.Core.DAL.PEL_Transaccion();

            DataCommerceBll dataCommerceBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dataCommerceGym = new eDataCommerce();
            dataCommerceGym = dataCommerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            // The transaction id starts at 0 here, unlike the 1 used by saveTransactionPending.
            // The insert failure message will quote 0.
            tran.tran_intTransactionId = 0;
            tran.tran_modificado = 1;
            tran.tran_strEstado = "PENDIENTE";
            tran.tran_strReferencia = dp.reference;
            tran.tran_strTipoPago = tipoPago;
            tran.tran_Identificador = dataCommerceGym.identifier;
            tran.tran_LlaveTransaccional = dataCommerceGym.transactionalKey;
            tran.tran_LlaveMD5 = "";
            tran.MerchantID = dataCommerceGym.merchantID;
            tran.AccountID = dataCommerceGym.accountID;
            // The payment method id is the automaticDebit mode itself and not the merchant
            // record's paymentMethodID. The merchant record is still used for the identifier,
            // keys, merchant and account.
            tran.PaymentMethodID = dp.automaticDebit;
            tran.tran_strAutorizacion_CUS = "";
            tran.tran_strCodigoFranquicia = "";
            tran.tran_strMedioPago = "";
            tran.tran_strNombreBanco = "";
            tran.tran_strReasonCode = "";
            tran.tran_strReasonText = "";
            tran.tran_strTipoMoneda = "";
            tran.tran_strTokenUtilizado = "";
            tran.tran_PaymentGatewayId = fn.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            global::NorriVo.Core.DAL.PEL_TransaccionDetalle detail = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();

            detail.cdgimnasio = dp.cdgimnasio;
            detail.det_dcmValor_CI = dp.value_CI;//valor con iva - ConIva  
            detail.det_dcmValor_SI = dp.value_SI;//valor sin iva - SinIva
            detail.det_dcmValorAdi_CI = dp.valueAdi_CI; //valor adicional con iva ConIva
            detail.det_dcmValorAdi_SI = dp.valueAdi_SI; // valor adicional sin iva SinIva
            detail.det_dtmFechaInicio = dp.initDate;
            detail.det_intIdPlan = dp.idPlan;
            detail.det_intIdSucursal = dp.idBranch;
            detail.det_modificado = 1;
            detail.det_strCodigoReferido = dp.referredCode;
            detail.det_strCodigoConvenio = dp.aggreementCode;
            detail.det_strCodigoPromoActividad = dp.actPromoCode;

            Funciones functions = new Funciones();
            // A numeric identification is stored as given, trimmed, with no client lookup. Only
            // non-numeric input is resolved through the identification-string lookup and falls
            // back to the raw input when no client is found.
            if (functions.IsNumeric(dp.idClient.Trim()))
                detail.det_strIdentificacion = dp.idClient.Trim();
            else
            {
                global::NorriVo.Core.DAL.gim_clientes objClient = new gim_clientes();
                ClientesBll clientBll = new ClientesBll(dp.cdgimnasio);
                objClient = clientBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);

                if (objClient != null)
                    detail.det_strIdentificacion = objClient.cli_identifi.ToString().Trim();
                else
                    detail.det_strIdentificacion = dp.idClient.Trim();
            }

            // The membership identification is always stored empty here as well.
            detail.det_strIdentificacionMemb = "";
            detail.det_strNombrePlan = dp.namePLan;
            detail.det_strNombreSucursal = dp.nameBranch;
            // The purchase type is this fixed text for every row saved by this method, whatever
            // description DatosPago carries.
            detail.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";
            detail.FK_strReferencia = dp.reference; //referencia como foreign key
            detail.det_intAdminCashingId = dp.cashingAdminId;
            detail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            detail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // On success, the promo code update runs first and then the payment log. On failure
            // the method throws, so it returns true or throws.
            if (transBll.InsertTransaction(tran, detail))
            {
                // Validamos si la transaccion tiene codigo promocional  19-10-2022
                if (detail != null && detail.det_strCodigoPromoActividad != null && detail.det_strCodigoPromoActividad != "")
                {

                    // The gym id is read from the header here. It holds the same dp.cdgimnasio
                    // value that the detail carries.
                    validatePromotionalCodePromoUpdate(tran.cdgimnasio, detail.det_strCodigoPromoActividad, detail.det_strIdentificacion);

                }


                // A failed log insert is only reported to the error log. The return value stays
                // true.
                LogPagosBll logBell = new LogPagosBll();
                if (logBell.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio) != 1)
                    errorHand.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());

                return true;
            }
            else
            {
                // Reaching this line means the insert reported failure. The message quotes
                // tran_intTransactionId, which is 0 for rows built by this method.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }
        }

        #endregion
    }
}
