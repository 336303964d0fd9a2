/*
 * Static helpers on the self-registration shop page that turn a payment request into a stored
 * pending transaction and a response telling the browser where to go next. processPetition and
 * processPetitionDataFast take a PEL_Transaccion that hasTransactionPending can supply. When that
 * record is present they refuse with a wait message; when it is null they get a payment session,
 * build a return URL for the gym's response page according to automaticDebit, save the pending
 * record, and fill in the pay code and redirect URL. Each save method follows the same steps. It
 * looks up merchant data by gym, branch and automaticDebit, fills a PEL_Transaccion header in
 * state "PENDIENTE" and a PEL_TransaccionDetalle from DatosPago, and inserts both together. After
 * the insert it writes a payment log entry and throws a user-facing exception if the insert fails.
 */
using MSCaptcha;
using Solnotra.NorriVo.AppCode;
using Errores;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Configuration;
using System.Web.UI.WebControls;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Net.Http;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {

        #region Métodos de Recibos

        #region Balance pagos Datafast

        #region Guardar transaccion pendiente

        /// <summary>
        /// Metodo que guarda la transaccion con estado pendiente en pagos electronicos
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        static bool saveTransactionDataFast(DatosPago dp)
        {
            // saveTransactionDataFast needs no payment session. automaticDebit 1 is labelled
            // "UNICO", 2 "SUBSCRIPCIÓN" and 3 "DEBITO A TU CUENTA", and any other value keeps the
            // empty label. The label is stored as the header's payment type.
            string paymentMethodName = "";
            switch (dp.automaticDebit)
            {
                case 1:
                    paymentMethodName = "UNICO";
                    break;
                case 2:
                    paymentMethodName = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    paymentMethodName = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones funcion = new Funciones();
            dLogs log = new dLogs();
            PEL_Transaccion tr = new PEL_Transaccion();
            DataCommerceBll dcBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dc = new eDataCommerce();
            // The merchant row is chosen by gym, branch and automaticDebit. Its identifier,
            // transactional key, merchant id and account id are read right away with no null
            // check, so a row must exist for that combination.
            dc = dcBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);
            tr.cdgimnasio = dp.cdgimnasio;
            tr.tran_bitUsada = false;
            tr.tran_dtmFecha = DateTime.Now;
            // The header starts with transaction id 0 and no gateway result. That id is also what
            // the failure message reports if the insert fails.
            tr.tran_intTransactionId = 0;
            tr.tran_modificado = 1;
            tr.tran_strEstado = "PENDIENTE";
            // A null reference is stored as an empty string in the header. The detail's
            // FK_strReferencia still takes the raw value.
            tr.tran_strReferencia = dp.reference == null ? "" : dp.reference;
            tr.tran_strTipoPago = paymentMethodName == null ? "" : paymentMethodName;
            tr.tran_Identificador = dc.identifier;
            tr.tran_LlaveTransaccional = dc.transactionalKey;
            tr.tran_LlaveMD5 = "";
            tr.MerchantID = dc.merchantID;
            tr.AccountID = dc.accountID;
            // Here PaymentMethodID is the automaticDebit number itself. The other save methods
            // take it from the merchant row instead.
            tr.PaymentMethodID = dp.automaticDebit;

            tr.tran_strAutorizacion_CUS = "";
            tr.tran_strCodigoFranquicia = "";
            // This path fixes the payment medium to "TC", while the other save methods leave it
            // empty.
            tr.tran_strMedioPago = "TC";
            tr.tran_strNombreBanco = "";
            tr.tran_strReasonCode = "";
            tr.tran_strReasonText = "";
            tr.tran_strTipoMoneda = "";
            tr.tran_strTokenUtilizado = "";
            // The gateway id comes from the gym's configured payment gateway. Its property is read
            // directly from the returned object.
            tr.tran_PaymentGatewayId = funcion.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            // The detail record holds the amounts, the plan, the branch, the start date and the
            // referral, agreement, activity and campaign codes.
            PEL_TransaccionDetalle trd = new PEL_TransaccionDetalle();
            trd.cdgimnasio = dp.cdgimnasio;
            trd.det_dcmValor_CI = dp.value_CI;
            trd.det_dcmValor_SI = dp.value_SI;
            trd.det_dcmValorAdi_CI = dp.valueAdi_CI;
            trd.det_dcmValorAdi_SI = dp.valueAdi_SI;
            trd.det_dtmFechaInicio = dp.initDate;
            trd.det_intIdPlan = dp.idPlan;
            trd.det_intIdSucursal = dp.idBranch;
            trd.det_modificado = 1;
            trd.det_strCodigoReferido = dp.referredCode;
            trd.det_strCodigoConvenio = dp.aggreementCode;
            trd.det_strCodigoPromoActividad = dp.actPromoCode;
            trd.det_strCodigoPromoCampana = dp.codigoCampana;
            Funciones fu = new Funciones();
            // If the trimmed client id is numeric it is stored as is, so " 0912345678 " is stored
            // as "0912345678". Otherwise the client is looked up by that string and its trimmed
            // cli_identifi is used. If no client is found, the trimmed input is kept.
            if (fu.IsNumeric(dp.idClient.Trim()))
            {
                trd.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes a = new gim_clientes();
                ClientesBll c = new ClientesBll(dp.cdgimnasio);
                a = c.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (a != null)
                {
                    trd.det_strIdentificacion = a.cli_identifi.ToString().Trim();
                }
                else
                {
                    trd.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            trd.det_strIdentificacionMemb = "";
            trd.det_strNombrePlan = dp.namePLan;
            trd.det_strNombreSucursal = dp.nameBranch;
            // The purchase type is fixed here. The other two save methods copy it from the
            // request's description.
            trd.det_strTipoCompra = "COMPRA NORMAL";
            trd.FK_strReferencia = dp.reference;
            trd.det_intAdminCashingId = dp.cashingAdminId;
            trd.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            trd.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll trBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // Header and detail are inserted in one call. The promo update and the log below run
            // only when the call returns true.
            if (trBll.InsertTransaction(tr, trd))
            {
                if (trd != null)
                {
                    // The activity promo code is updated only when it is non-empty and only after
                    // the insert succeeds. The call uses the resolved identification, not the raw
                    // client id.
                    if (trd.det_strCodigoPromoActividad != null && trd.det_strCodigoPromoActividad != "")
                    {
                        validatePromotionalCodePromoUpdate(trd.cdgimnasio, trd.det_strCodigoPromoActividad, trd.det_strIdentificacion);
                    }
                }

                LogPagosBll logBll = new LogPagosBll();
                // The payment log counts as stored only when the call returns 1. Any other value
                // writes an error, but the method still returns true.
                if (logBll.InsertLogPago(tr.tran_strReferencia, tr.cdgimnasio) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + tr.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // A failed insert is reported to the buyer as an exception rather than a false
                // result, so callers never see false from this method.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + tr.tran_intTransactionId);
            }
        }

        #endregion

        #region Transacciones Pendiente
        /// <summary>
        /// Valida si el codigo promocional es valido
        /// </summary>
        /// <param name="datosRegistro"></param>
        static void validatePromotionalCodes(eDatosRegistro datosRegistro)
        {
            // When withCode is not true, nothing is checked. For typeCode 1 the code must match a
            // company whose agreement flag is true: no company throws "Codigo inválido" and a
            // company without the flag throws "La empresa no tiene convenio". For typeCode 2 the
            // check is delegated to validatePromotionalCodeReferred. Any other typeCode passes
            // silently.
            if (datosRegistro.withCode == true)
            {
                switch (datosRegistro.typeCode)
                {
                    case 1:
                        Funciones func = new Funciones();

                        EmpresasClientesBll empBll = new EmpresasClientesBll(datosRegistro.cdgimnasio);
                        gim_empresasclientes empresa = new gim_empresasclientes();
                        empresa = empBll.getEmpresaByPromocionalCode(datosRegistro.promotionalCode, datosRegistro.cdgimnasio);
                        List<eListaValoresPlan> listValoresPLanSucursalTemp = new List<eListaValoresPlan>();




                        if (empresa != null)
                        {
                            if (Convert.ToBoolean(empresa.emprcli_bitconvenio))
                            {
                            }
                            else
                            {
                                throw new Exception("La empresa no tiene convenio");
                            }
                        }
                        else
                        {
                            throw new Exception("Codigo inválido");
                        }


                        break;
                    case 2:
                        validatePromotionalCodeReferred(datosRegistro.cdgimnasio, datosRegistro.promotionalCode);
                        break;

                }
            }
        }

        /// <summary>
        /// A non-null tran means the buyer already has a pending transaction, so the method goes
        /// straight to the wait message. automaticDebit 1, 2 and 3 each set the response type and
        /// return URL. Any other value sets neither and saves nothing, but it still gets a pay code
        /// and redirect URL.
        /// </summary>
        static RespuestaRegistro processPetition(DatosPago dp, bool renueve, gim_gimnasio gym, PEL_Transaccion tran, bool debitAccount)
        {

            if (tran == null)//pasa por aqui para poder hacer el proceso de pago
            {
                // The session is fetched before branching on automaticDebit. Its processUrl
                // becomes the redirect target, and the single-payment and subscription save
                // methods receive it.
                eSessionPay es = getSessionPayment(dp, renueve);

                RespuestaRegistro respuesta = new RespuestaRegistro();

                if (dp.automaticDebit == 2)//Subscripción
                {
                    respuesta.Type = 1;
                    // The return URL is built from the request's scheme, host and port, the
                    // application path, and the gym's response page, followed by query values.
                    // Example: gym 5, reference R1 and automaticDebit 2 give
                    // ".../app/page?id=5&ref=R1&autoDeb=2&initDate=yyyy-MM-dd&rn=true&SucId=...".
                    // The renewal flag is lowercased.
                    respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                        + HttpContext.Current.Request.ApplicationPath.ToString() + "/"
                        + gym.gim_PEL_PaginaRespuestaPago + "?id="
                        + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                        + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan
                        + "&ClienteId=" + dp.idClient;

                    // Subscriptions are saved through saveTransactionPendingSubscription. A false
                    // result aborts with an exception, so no response is returned for an unsaved
                    // subscription.
                    if (saveTransactionPendingSubscription(es, dp) == true)
                    {
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }

                }
                else if (dp.automaticDebit == 1)//PAGO UNICO TC - PSE
                {
                    respuesta.Type = 1;
                    // The single-payment URL matches the subscription one but also carries the
                    // debitAccount flag in lowercase.
                    respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                                        + HttpContext.Current.Request.ApplicationPath.ToString() + "/"
                                        + gym.gim_PEL_PaginaRespuestaPago + "?id="
                                        + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                        + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId=" +
                                        dp.idBranch + "&PlanId=" + dp.idPlan
                                        + "&ClienteId=" + dp.idClient + "&debitAccount=" + debitAccount.ToString().ToLower();

                    // saveTransactionPending receives the session so it can store the session's
                    // request id on the header.
                    if (saveTransactionPending(es, dp) == true)
                    {
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }

                }
                else if (dp.automaticDebit == 3)//DEBITO A LA CUENTA EN DEBCONNECT
                {

                    // The account-debit URL also carries value_CI as ValuePlan, value_SI as
                    // ValuePlanWithOutIva, btnClose=true, and the activity, agreement and campaign
                    // codes. This method saves no transaction on this path.
                    respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                                         + HttpContext.Current.Request.ApplicationPath.ToString() + "/"
                                         + gym.gim_PEL_PaginaRespuestaPago + "?id="
                                         + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                         + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId="
                                         + dp.idBranch + "&PlanId=" + dp.idPlan
                                         + "&ClienteId=" + dp.idClient + "&ValuePlan=" + dp.value_CI + "&ValuePlanWithOutIva="
                                         + dp.value_SI + "&btnClose=true&strCodigoPromoActividad=" + dp.actPromoCode
                                         + "&strCodigoPromoConvenio=" + dp.aggreementCode
                                         + "&strCodigoPromoCampana=" + dp.codigoCampana;
                    respuesta.Type = 3;

                }


                // The pay code and redirect are set after the branch for every automaticDebit
                // value. The session's processUrl must therefore be non-null or ToString fails.
                respuesta.payCode = getPayCode(dp);
                respuesta.PageRedirect = es.processUrl.ToString();

                return respuesta;
            }
            else
            {
                // An empty MinutesLiveSessionTransaction setting falls back to 5 minutes. The key
                // itself must be present because its value is read with ToString, and a
                // non-numeric value makes Convert.ToInt32 throw.
                int min = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
                throw new Exception("La referencia " + tran.tran_strReferencia + " está en proceso de pago debe esperar " + min + " minutos");
            }
        }

        /// <summary>
        /// Looks up the client's transaction in state "PENDIENTE" for the gym by identification.
        /// Whatever the BLL returns replaces the placeholder object and is returned, and it fits
        /// the tran parameter of the petition methods.
        /// </summary>
        static PEL_Transaccion hasTransactionPending(string identifiClient, int cdgimnasio)
        {
            PEL_TransaccionesBll tr = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion trans = new PEL_Transaccion();
            trans = tr.GetTransactionByClientGymAndState(identifiClient, cdgimnasio, "PENDIENTE");
            return trans;
        }

        #endregion

        #region Balance pagos Datafast
        /// <summary>
        /// Procesa la solicitud, sessiones, registros en la base de datos y la url hacia datafast
        /// </summary>
        /// <returns></returns>
        static RespuestaRegistro processPetitionDataFast(DatosPago dp, bool renueve, gim_gimnasio gym, PEL_Transaccion tran, bool debitAccount)
        {

            // Same flow as processPetition: a non-null tran throws the wait message, and otherwise
            // the method saves a record and builds the response by automaticDebit.
            if (tran == null)//pasa por aqui para poder hacer el proceso de pago
            {
                eSessionPay es = getSessionPayment(dp, renueve);

                RespuestaRegistro respuesta = new RespuestaRegistro();

                if (dp.automaticDebit == 2)//Subscripción
                {
                    respuesta.Type = 1;
                    respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                        + HttpContext.Current.Request.ApplicationPath.ToString() + "/"
                        + gym.gim_PEL_PaginaRespuestaPago + "?id="
                        + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                        + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId="
                        + dp.idBranch + "&PlanId=" + dp.idPlan
                        + "&ClienteId=" + dp.idClient;

                    // The subscription branch saves through saveTransactionPendingSubscription and
                    // throws when it returns false.
                    if(saveTransactionPendingSubscription(es, dp) == true)
                    {

                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }

                }
                else if (dp.automaticDebit == 1)//PAGO UNICO TC - PSE
                {
                    respuesta.Type = 1;
                    respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                                        + HttpContext.Current.Request.ApplicationPath.ToString() + "/"
                                        + gym.gim_PEL_PaginaRespuestaPago + "?id="
                                        + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                        + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId="
                                        + dp.idBranch + "&PlanId=" + dp.idPlan
                                        + "&ClienteId=" + dp.idClient + "&debitAccount=" + debitAccount.ToString().ToLower();

                    // The single-payment branch stores the session's request id through
                    // saveTransactionPending.
                    if(saveTransactionPending(es, dp) == true)
                    {

                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al generar la transacción");
                    }
                }
                else if (dp.automaticDebit == 3)//DEBITO A LA CUENTA EN DEBCONNECT
                {

                    // On this path the account-debit URL ends with the activity promo code only.
                    // No agreement or campaign code is appended, and no transaction is saved.
                    respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                                         + HttpContext.Current.Request.ApplicationPath.ToString() + "/"
                                         + gym.gim_PEL_PaginaRespuestaPago + "?id="
                                         + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit
                                         + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId="
                                         + dp.idBranch + "&PlanId=" + dp.idPlan
                                         + "&ClienteId=" + dp.idClient + "&ValuePlan=" + dp.value_CI + "&ValuePlanWithOutIva="
                                         + dp.value_SI + "&btnClose=true&strCodigoPromoActividad=" + dp.actPromoCode;
                    respuesta.Type = 3;

                }
                
                // As in processPetition, the pay code and redirect are filled for every
                // automaticDebit value, so processUrl must be set.
                respuesta.payCode = getPayCode(dp);
                respuesta.PageRedirect = es.processUrl.ToString();

                return respuesta;
            }
            else
            {
                // Same wait-time rule: an empty setting means 5 minutes, and a missing key or
                // non-numeric value throws.
                int min = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
                throw new Exception("La referencia " + tran.tran_strReferencia + " está en proceso de pago debe esperar " + min + " minutos");
            }
        }

        /// <summary>
        /// save transaction pending
        /// </summary>
        /// <param name="sessionPay"></param>
        /// <param name="dp"></param>
        /// <returns></returns>
        static bool saveTransactionPending(eSessionPay sessionPay, DatosPago dp)
        {
            // In this method automaticDebit 2 is labelled "RECURRENTE", while
            // saveTransactionDataFast labels it "SUBSCRIPCIÓN". An unknown value leaves the label
            // empty.
            string paymentMethodName = "";
            switch (dp.automaticDebit)
            {
                case 1:
                    paymentMethodName = "UNICO";
                    break;
                case 2:
                    paymentMethodName = "RECURRENTE";
                    break;
                case 3:
                    paymentMethodName = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones funcion = new Funciones();
            dLogs log = new dLogs();
            DataCommerceBll dcBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dc = new eDataCommerce();
            // The merchant row must exist for the gym, branch and automaticDebit, because its
            // fields are copied with no null check.
            dc = dcBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            PEL_Transaccion tr = new PEL_Transaccion();
            tr.cdgimnasio = dp.cdgimnasio;
            tr.tran_bitUsada = false;
            tr.tran_dtmFecha = DateTime.Now;
            // The numeric transaction id is set to 1. The string id is taken from the session's
            // request id, which falls back to "1" when that id is null.
            tr.tran_intTransactionId = 1;
            tr.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            tr.tran_modificado = 1;
            tr.tran_strEstado = "PENDIENTE";
            tr.tran_strReferencia = dp.reference;
            tr.tran_strTipoPago = paymentMethodName;
            tr.tran_Identificador = dc.identifier;
            tr.tran_LlaveTransaccional = dc.transactionalKey;
            tr.tran_LlaveMD5 = "";
            tr.MerchantID = dc.merchantID;
            tr.AccountID = dc.accountID;
            // The payment method id comes from the merchant row, not from automaticDebit.
            tr.PaymentMethodID = dc.paymentMethodID;
            tr.tran_strAutorizacion_CUS = "";
            tr.tran_strCodigoFranquicia = "";
            // The payment medium stays empty here. It is only filled with "TC" in
            // saveTransactionDataFast.
            tr.tran_strMedioPago = "";
            tr.tran_strNombreBanco = "";
            tr.tran_strReasonCode = "";
            tr.tran_strReasonText = "";
            tr.tran_strTipoMoneda = "";
            tr.tran_strTokenUtilizado = "";
            tr.tran_PaymentGatewayId = funcion.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle trd = new PEL_TransaccionDetalle();
            trd.cdgimnasio = dp.cdgimnasio;
            trd.det_dcmValor_CI = dp.value_CI;
            trd.det_dcmValor_SI = dp.value_SI;
            trd.det_dcmValorAdi_CI = dp.valueAdi_CI;
            trd.det_dcmValorAdi_SI = dp.valueAdi_SI;
            trd.det_dtmFechaInicio = dp.initDate;
            trd.det_intIdPlan = dp.idPlan;
            trd.det_intIdSucursal = dp.idBranch;
            trd.det_modificado = 1;
            trd.det_strCodigoReferido = dp.referredCode;
            trd.det_strCodigoConvenio = dp.aggreementCode;
            trd.det_strCodigoPromoActividad = dp.actPromoCode;
            trd.det_strCodigoPromoCampana = dp.codigoCampana;

            gim_clientes a = new gim_clientes();
            ClientesBll c = new ClientesBll(dp.cdgimnasio);
            // The client is found by identification and gym first, then by the identification
            // string. If both lookups return null, the trimmed input is stored, and no numeric
            // check is made first.
            a = c.GetClienteByIdentificacionYGym(dp.idClient.Trim(), dp.cdgimnasio);
            if (a == null)
            {
                a = c.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
            }
            if (a != null)
            {
                trd.det_strIdentificacion = a.cli_identifi.ToString().Trim();
            }
            else
            {
                trd.det_strIdentificacion = dp.idClient.Trim();
            }
            trd.det_strIdentificacionMemb = "";
            trd.det_strNombrePlan = dp.namePLan;
            trd.det_strNombreSucursal = dp.nameBranch;
            // The purchase type is copied from the request description instead of a fixed value.
            trd.det_strTipoCompra = dp.description;
            trd.FK_strReferencia = dp.reference;
            trd.det_intAdminCashingId = dp.cashingAdminId;
            trd.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            trd.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll trBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // After a successful insert only the payment log is written, and no promo code update
            // is made here. A log result other than 1 is written as an error without changing the
            // true result.
            if (trBll.InsertTransaction(tr, trd))
            {
                LogPagosBll logBll = new LogPagosBll();
                if (logBll.InsertLogPago(tr.tran_strReferencia, tr.cdgimnasio) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + tr.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // A failed insert throws with the header's transaction id in the message, so the
                // method never returns false.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + tr.tran_intTransactionId);
            }
        }

        /// <summary>
        /// save transaction pending
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        static bool saveTransactionPendingDatafast(DatosPago dp)
        {
            // Has the same labels as saveTransactionPending but takes no session, so neither
            // transaction id is assigned on the header. The campaign code is not copied into the
            // detail. Unlike saveTransactionPending, it updates the activity promo code after the
            // insert.
            string paymentMethodName = "";
            switch (dp.automaticDebit)
            {
                case 1:
                    paymentMethodName = "UNICO";
                    break;
                case 2:
                    paymentMethodName = "RECURRENTE";
                    break;
                case 3:
                    paymentMethodName = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones funcion = new Funciones();
            dLogs log = new dLogs();
            DataCommerceBll dcBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dc = new eDataCommerce();
            // The merchant row is looked up by gym, branch and automaticDebit and must exist,
            // because its fields are read directly.
            dc = dcBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            PEL_Transaccion tr = new PEL_Transaccion();
            tr.cdgimnasio = dp.cdgimnasio;
            tr.tran_bitUsada = false;
            tr.tran_dtmFecha = DateTime.Now;
            tr.tran_modificado = 1;
            tr.tran_strEstado = "PENDIENTE";
            tr.tran_strReferencia = dp.reference;
            tr.tran_strTipoPago = paymentMethodName;
            tr.tran_Identificador = dc.identifier;
            tr.tran_LlaveTransaccional = dc.transactionalKey;
            tr.tran_LlaveMD5 = "";
            tr.MerchantID = dc.merchantID;
            tr.AccountID = dc.accountID;
            // As in saveTransactionPending, the payment method id comes from the merchant row.
            tr.PaymentMethodID = dc.paymentMethodID;
            tr.tran_strAutorizacion_CUS = "";
            tr.tran_strCodigoFranquicia = "";
            tr.tran_strMedioPago = "";
            tr.tran_strNombreBanco = "";
            tr.tran_strReasonCode = "";
            tr.tran_strReasonText = "";
            tr.tran_strTipoMoneda = "";
            tr.tran_strTokenUtilizado = "";
            tr.tran_PaymentGatewayId = funcion.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle trd = new PEL_TransaccionDetalle();
            trd.cdgimnasio = dp.cdgimnasio;
            trd.det_dcmValor_CI = dp.value_CI;
            trd.det_dcmValor_SI = dp.value_SI;
            trd.det_dcmValorAdi_CI = dp.valueAdi_CI;
            trd.det_dcmValorAdi_SI = dp.valueAdi_SI;
            trd.det_dtmFechaInicio = dp.initDate;
            trd.det_intIdPlan = dp.idPlan;
            trd.det_intIdSucursal = dp.idBranch;
            trd.det_modificado = 1;
            trd.det_strCodigoReferido = dp.referredCode;
            trd.det_strCodigoConvenio = dp.aggreementCode;
            trd.det_strCodigoPromoActividad = dp.actPromoCode;

            gim_clientes a = new gim_clientes();
            ClientesBll c = new ClientesBll(dp.cdgimnasio);
            // The identification lookup order is the same as in saveTransactionPending: by
            // identification and gym, then by string, then the trimmed input.
            a = c.GetClienteByIdentificacionYGym(dp.idClient.Trim(), dp.cdgimnasio);
            if (a == null)
            {
                a = c.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
            }
            if (a != null)
            {
                trd.det_strIdentificacion = a.cli_identifi.ToString().Trim();
            }
            else
            {
                trd.det_strIdentificacion = dp.idClient.Trim();
            }
            trd.det_strIdentificacionMemb = "";
            trd.det_strNombrePlan = dp.namePLan;
            trd.det_strNombreSucursal = dp.nameBranch;
            // The purchase type is taken from the request description.
            trd.det_strTipoCompra = dp.description;
            trd.FK_strReferencia = dp.reference;
            trd.det_intAdminCashingId = dp.cashingAdminId;
            trd.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            trd.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll trBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            if (trBll.InsertTransaction(tr, trd))
            {
                if (trd != null)
                {
                    // The activity promo code is updated only after a successful insert and only
                    // when it is non-empty, using the resolved identification.
                    if (trd.det_strCodigoPromoActividad != null && trd.det_strCodigoPromoActividad != "")
                    {
                        validatePromotionalCodePromoUpdate(trd.cdgimnasio, trd.det_strCodigoPromoActividad, trd.det_strIdentificacion);
                    }
                }
                LogPagosBll logBll = new LogPagosBll();
                // A log insert that does not return 1 is written as an error, but the method still
                // reports success.
                if (logBll.InsertLogPago(tr.tran_strReferencia, tr.cdgimnasio) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + tr.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // Insert failure surfaces as an exception carrying the header's transaction id,
                // which this method never assigns.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + tr.tran_intTransactionId);
            }
        }
        #endregion

        #endregion

        #endregion



    }
}
