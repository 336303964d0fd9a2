/*
 * Confirms a Mercado Pago subscription (preapproval) against a pending registration transaction
 * and returns the receipt data shown to the buyer. The web method loads the original transaction
 * and its detail by reference, rejects ones already used, asks the gateway for the preapproval and
 * checks that its external reference matches. It then inserts a new RECURRENTE transaction in
 * PENDIENTE state. For an authorized subscription it replaces any active subscription record,
 * approves the new transaction, generates the invoice, saves the original transaction as used and
 * activates the client, in that order. Every outcome is turned into an eRespPago by
 * getAnswerPayApprovedMercadoPagoSuscripcion, which formats the totals, currency, card brand and
 * contact data.
 */
#region NameSpaces
using System;
using System.Data;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System.Net.Http.Formatting;
using System.Net.Http;
using System.Web;
using Solnotra.NorriVo.AppCode;
using Errores;
using NorriVo.Core.Entidades;
#endregion

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Static page method, so ASP.NET exposes it to client script and serializes the returned
        /// eRespPago as JSON. Every failure is reported by throwing an Exception with a Spanish
        /// message instead of returning an error object.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago EnviarDatosSuscripcionMP(int cdgimnasio, int idbranch, string preapproval_id, string referencia)
        {
            // The BLL is bound to the gym code. Both lookups below also pass cdgimnasio, so the
            // reference is only searched within that gym.
            PEL_TransaccionesBll TranBll = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion Tran = new PEL_Transaccion();
            PEL_TransaccionDetalle TranDet = new PEL_TransaccionDetalle();


            // The caller's reference is the key for both the transaction and its detail, and later
            // it must equal the subscription's external_reference.
            string referenceBill = referencia;

            Tran = TranBll.GetTransactionByReferenciaSIN_BIT(referenceBill, cdgimnasio);
            // Carries the gym and branch for the rest of the flow. Only cdgimnasio is read later,
            // for the recurring reference, the client lookup and the invoice.
            eDatosRegistro eDatosRegistro = new eDatosRegistro();
            eDatosRegistro.cdgimnasio = cdgimnasio;
            eDatosRegistro.idBranch = idbranch;
            // A missing header and a missing detail throw the same message, so the caller cannot
            // tell which lookup failed.
            if (Tran == null)
            {
                throw new Exception("No se encontró la transacción enviada.");
            }
            else
            {
                TranDet = TranBll.GetTransactionDetalleByReferencia(referenceBill, cdgimnasio);
                if (TranDet == null)
                {
                    throw new Exception("No se encontró la transacción enviada.");
                }
                else
                {
                    // Blocks reuse only when the flag is set and the state is empty, null or
                    // APROBADA. For example, a transaction with tran_bitUsada true and state
                    // "PENDIENTE" passes this check and is processed again.
                    if (((Tran.tran_strEstado == "" || Tran.tran_strEstado == "APROBADA" || Tran.tran_strEstado == null) && Tran.tran_bitUsada == true))
                    {
                        throw new Exception("La transacción ya se encuentra utilizada.");
                    }
                    else
                    {

                        DataCommerceBll dataCommerceBll = new DataCommerceBll(cdgimnasio);
                        eDataCommerce eDataCommerce = new eDataCommerce();
                        // Gateway credentials are configured per gym and branch. Without a record
                        // there is no access token, so the flow stops before calling Mercado Pago.
                        eDataCommerce = dataCommerceBll.getByGymBranchPaymentMethodMP(cdgimnasio, idbranch);


                        if (eDataCommerce == null)
                        {
                            throw new Exception("No existen datos de comercio para este método de pago");
                        }

                        #region NetKey
                        // The literal is overwritten straight away by the commerce record's key,
                        // so the gateway always receives eDataCommerce.transactionalKey.
                        string netKey = "YOUR_MERCADOPAGO_ACCESS_TOKEN";
                        netKey = eDataCommerce.transactionalKey;
                        #endregion

                        #region Merchantid
                        // As with the key, the stored merchantID replaces the literal. merchantId
                        // is not read after this point.
                        string merchantId = "YOUR_MERCADOPAGO_MERCHANT_ID";
                        merchantId = eDataCommerce.merchantID;
                        #endregion


                        AppCode.PaymentGateway_.MercadoPago.MP mp = new AppCode.PaymentGateway_.MercadoPago.MP(netKey);
                        // The id is trimmed because it comes from the client. The gateway answer
                        // is a Hashtable whose "status" and "response" entries are read below.
                        Hashtable response = mp.getPreapprovalPayment(preapproval_id.Trim());
                        if (response != null && response.Count > 0)
                        {
                            MP_Respuesta_Suscripcion respApi = new MP_Respuesta_Suscripcion();
                            // Serializing the Hashtable and deserializing it again turns the
                            // untyped gateway answer into MP_Respuesta_Suscripcion, so its fields
                            // can be read as typed properties.
                            respApi = JsonConvert.DeserializeObject<MP_Respuesta_Suscripcion>(JsonConvert.SerializeObject(response));
                            // Only HTTP-like statuses 200 and 201 are accepted. A null
                            // deserialization or any other status falls through to the "client not
                            // found" exception.
                            if (respApi != null && (respApi.status == 201 || respApi.status == 200))
                            {
                                // Makes sure the preapproval was created for this purchase.
                                // Without this check a valid preapproval id from another
                                // registration could approve this transaction.
                                if (respApi.response.external_reference != referenceBill)
                                {
                                    throw new Exception("La suscripción de Mercado Pago no corresponde a la transacción enviada.");
                                }
                                gim_clientes cli = new gim_clientes();
                                ClientesBll cliBll = new ClientesBll(cdgimnasio);
                                // Looks the client up by identification first, then falls back to
                                // the string-and-gym lookup. The client found here is the one
                                // placed in every response below.
                                cli = cliBll.GetClienteByIdentificacion(TranDet.det_strIdentificacion, cdgimnasio);
                                if (cli == null)
                                {
                                    cli = cliBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, cdgimnasio);
                                }
                                if (cli != null)
                                {
                                    // These assignments change the original transaction only in
                                    // memory. It is saved only at the later
                                    // updateTransaction(Tran) call, so in the pending or rejected
                                    // branches it stays unused in storage and the same reference
                                    // can be submitted again.
                                    Tran.tran_strEstado = "APROBADA";
                                    Tran.tran_strReasonText = "Suscripcion de Mercado Pago Aprobada";
                                    Tran.tran_strReasonCode = "";
                                    Tran.tran_strTokenUtilizado = respApi.response.card_id;
                                    Tran.tran_LlaveMD5 = "";
                                    Tran.CodigoPasarela = "05";
                                    // This value is copied into the new transaction below through
                                    // Tran.tran_intTransactionId.
                                    Tran.tran_intTransactionId = 1;
                                    Tran.tran_bitUsada = true;
                                    Tran.ReferenceCollcet = respApi.response.id;
                                    // Builds the recurring reference from a 12-digit yyMMddHHmmss
                                    // timestamp, then the gym code, then the client's
                                    // identification string. For gym 7 and client "900123", this
                                    // gives the timestamp digits followed by "7900123". Two calls
                                    // in the same second for the same client produce the same
                                    // reference.
                                    var referencia_recurence = (DateTime.Now.ToString("yyMMddHHmmss") + eDatosRegistro.cdgimnasio + cli.cli_identifiString).ToString();

                                    // The new transaction copies the gateway, merchant and card
                                    // fields from the original. It gets its own reference, type
                                    // RECURRENTE and state PENDIENTE, and it stores the
                                    // preapproval id as authorization and the card id as token and
                                    // reason code.
                                    PEL_Transaccion NewTran = new PEL_Transaccion();
                                    PEL_TransaccionDetalle NewTranDet = new PEL_TransaccionDetalle();
                                    NewTran.tran_strReferencia = referencia_recurence;
                                    NewTran.tran_strTipoPago = "RECURRENTE";
                                    NewTran.tran_dtmFecha = DateTime.Now;
                                    NewTran.tran_strTokenUtilizado = respApi.response.card_id;
                                    NewTran.ReferenceCollcet = respApi.response.id;
                                    NewTran.AccountID = Tran.AccountID;
                                    NewTran.bits_replica = "111111111111111111111111111111";
                                    NewTran.cdgimnasio = Tran.cdgimnasio;
                                    NewTran.CodigoPasarela = Tran.CodigoPasarela;
                                    NewTran.cokie = Tran.cokie;
                                    NewTran.LastDigits = Tran.LastDigits;
                                    NewTran.MerchantID = Tran.MerchantID;
                                    NewTran.MonthExpirate = Tran.MonthExpirate;
                                    NewTran.PaymentMethodID = Tran.PaymentMethodID;
                                    NewTran.Quote = Tran.Quote;
                                    NewTran.ReferenceCollcet = Tran.ReferenceCollcet;
                                    NewTran.sessionID = Tran.sessionID;
                                    NewTran.tran_bitUsada = false;
                                    NewTran.tran_Identificador = Tran.tran_Identificador;
                                    NewTran.tran_intTransactionId = Tran.tran_intTransactionId;
                                    NewTran.tran_LlaveMD5 = "";
                                    NewTran.tran_LlaveTransaccional = Tran.tran_LlaveTransaccional;
                                    NewTran.tran_modificado = 1;
                                    NewTran.tran_PaymentGatewayId = Tran.tran_PaymentGatewayId;
                                    NewTran.tran_strAutorizacion_CUS = respApi.response.id;
                                    NewTran.tran_strCodigoFranquicia = respApi.response.payment_method_id;
                                    NewTran.tran_strEstado = "PENDIENTE";
                                    NewTran.tran_strMedioPago = "TC";
                                    NewTran.tran_strNombreBanco = "";
                                    NewTran.tran_strReasonCode = respApi.response.card_id;
                                    NewTran.tran_strReasonText = respApi.response.status;
                                    NewTran.tran_strTipoMoneda = Tran.tran_strTipoMoneda;
                                    NewTran.YearExpirate = Tran.YearExpirate;
                                    NewTran.strTransactionId = Tran.strTransactionId;

                                    // The detail is tied to the new transaction through
                                    // FK_strReferencia. It copies the original amounts, plan and
                                    // branch, so the invoice and the totals in the response match
                                    // the first purchase.
                                    NewTranDet.FK_strReferencia = referencia_recurence;
                                    NewTranDet.bits_replica = "111111111111111111111111111111";
                                    NewTranDet.cdgimnasio = TranDet.cdgimnasio;
                                    NewTranDet.det_dcmCommissionValueDA_CI = TranDet.det_dcmCommissionValueDA_CI;
                                    NewTranDet.det_dcmCommissionValueDA_SI = TranDet.det_dcmCommissionValueDA_SI;
                                    NewTranDet.det_dcmValorAdi_CI = TranDet.det_dcmValorAdi_CI;
                                    NewTranDet.det_dcmValorAdi_SI = TranDet.det_dcmValorAdi_SI;
                                    NewTranDet.det_dcmValorAdmin_CI = TranDet.det_dcmValorAdmin_CI;
                                    NewTranDet.det_dcmValorAdmin_SI = TranDet.det_dcmValorAdmin_SI;
                                    NewTranDet.det_dcmValor_CI = TranDet.det_dcmValor_CI;
                                    NewTranDet.det_dcmValor_SI = TranDet.det_dcmValor_SI;
                                    NewTranDet.det_dtmFechaInicio = TranDet.det_dtmFechaInicio;
                                    NewTranDet.det_intAdminCashingId = TranDet.det_intAdminCashingId;
                                    NewTranDet.det_intIdPlan = TranDet.det_intIdPlan;
                                    NewTranDet.det_intIdSucursal = TranDet.det_intIdSucursal;
                                    NewTranDet.det_modificado = 1;
                                    NewTranDet.det_strCodigoConvenio = TranDet.det_strCodigoConvenio;
                                    NewTranDet.det_strCodigoPromoActividad = TranDet.det_strCodigoPromoActividad;
                                    NewTranDet.det_strCodigoReferido = TranDet.det_strCodigoReferido;
                                    NewTranDet.det_strCorreoMembresia = TranDet.det_strCorreoMembresia;
                                    NewTranDet.det_strIdentificacion = TranDet.det_strIdentificacion;
                                    NewTranDet.det_strIdentificacionMemb = TranDet.det_strIdentificacionMemb;
                                    NewTranDet.det_strNombrePlan = TranDet.det_strNombrePlan;
                                    NewTranDet.det_strNombreSucursal = TranDet.det_strNombreSucursal;
                                    NewTranDet.det_strTipoCompra = "PROCESO DE REGISTRO";

                                    // The recurring transaction is stored as PENDIENTE before the
                                    // subscription status is examined, so a row exists for
                                    // authorized, pending and rejected outcomes alike. Only the
                                    // authorized branch moves it to APROBADA.
                                    if (TranBll.InsertTransaction(NewTran, NewTranDet))
                                    {
                                        // Only "authorized" leads to approval and invoicing.
                                        // "pending" returns a pending receipt, and any other
                                        // status cancels the preapproval.
                                        if (respApi.response.status == "authorized")
                                        {

                                            SuscripcionMercadoPagoBll SuscripMPBll = new SuscripcionMercadoPagoBll(cdgimnasio);
                                            PEL_SUSCRIPCION_MERCADO_PAGO suscripPlanesActivos = new PEL_SUSCRIPCION_MERCADO_PAGO();
                                            PEL_SUSCRIPCION_MERCADO_PAGO modelSuscripOld = new PEL_SUSCRIPCION_MERCADO_PAGO();
                                            // At most one active subscription per gym and
                                            // identification is handled. It is deactivated before
                                            // the new one is inserted, so the new record becomes
                                            // the active one.
                                            suscripPlanesActivos = SuscripMPBll.GetSuscripcionActiva(cdgimnasio, TranDet.det_strIdentificacion);
                                            if (suscripPlanesActivos != null && suscripPlanesActivos.bitEstado == true)
                                            {
                                                // The gateway cancellation is skipped when the
                                                // active record already points to this same
                                                // preapproval id, so a repeated confirmation does
                                                // not cancel the subscription it is approving. The
                                                // cancel result is not inspected.
                                                if (SuscripMPBll.updateInactivarSuscripcion(suscripPlanesActivos))
                                                {
                                                    //FUNCION PARA DAR DE BAJA EN LA PASARELA
                                                    if (respApi.response.id != suscripPlanesActivos.strTokenUtilizado)
                                                    {
                                                        Hashtable response_cancelRecurrent = mp.cancelPreapprovalPayment(suscripPlanesActivos.strTokenUtilizado);
                                                    }
                                                }
                                            }

                                            // New subscription record: active, every change flag
                                            // false, no retries, next payment one month from now.
                                            // Its token is the preapproval id, which the
                                            // replacement check above compares on later calls, and
                                            // strJSON keeps the raw gateway answer.
                                            modelSuscripOld.bitEstado = true;
                                            modelSuscripOld.bitCambiodeFechadeIniciodelPlanVigente = false;
                                            modelSuscripOld.bitCambiodeFechadeVencimientodelPlanVigente = false;
                                            modelSuscripOld.bitCambiodelPlandelCliente = false;
                                            modelSuscripOld.bitCambiodelTipodeIvadelaResolucionDIAN = false;
                                            modelSuscripOld.bitCambiodeSucursal = false;
                                            modelSuscripOld.bitCambioPorcentajedelPreciodelPlan = false;
                                            modelSuscripOld.bitCambioPorcentajeIvadelaResolucionDIAN = false;
                                            modelSuscripOld.bitCambioPreciodelPlan = false;
                                            modelSuscripOld.bitCancelarSuscripcion = false;
                                            modelSuscripOld.bitCobrodeCuotadeAdministracion = false;
                                            modelSuscripOld.bitNuevoValorDelaSuscrpcion = false;
                                            modelSuscripOld.bitRetirodeCliente = false;
                                            modelSuscripOld.cdgimnasio = cdgimnasio;
                                            modelSuscripOld.FechaCreacion = DateTime.Now;
                                            modelSuscripOld.FechaProximoPago = DateTime.Now.AddMonths(1);
                                            modelSuscripOld.FechaUltimoReintento = DateTime.Now;
                                            modelSuscripOld.Identificacion = TranDet.det_strIdentificacion;
                                            modelSuscripOld.intIdPaymentGatewayId = Tran.tran_PaymentGatewayId;
                                            modelSuscripOld.intIdPlan = TranDet.det_intIdPlan;
                                            modelSuscripOld.intIdResolucionDIAN = 0;
                                            modelSuscripOld.intIdSucursal = TranDet.det_intIdSucursal;
                                            modelSuscripOld.intReintentos = 0;
                                            modelSuscripOld.strJSON = JsonConvert.SerializeObject(response);
                                            modelSuscripOld.strTokenUtilizado = respApi.response.id;
                                            modelSuscripOld.MotivoAnulacion = "";
                                            // The insert result is not checked, so the flow
                                            // continues even if this record is not stored.
                                            SuscripMPBll.InsertSuscripcion(modelSuscripOld);
                                            //ACTUALIZO EL ESTADO DE LA TRANSACCION
                                            NewTran.tran_strEstado = "APROBADA";
                                            // The reason code now holds the preapproval id rather
                                            // than the card id it got at creation, and the reason
                                            // text holds the gateway status ("authorized").
                                            NewTran.tran_strReasonCode = respApi.response.id;
                                            NewTran.tran_strReasonText = respApi.response.status;
                                            NewTran.tran_strTipoMoneda = Tran.tran_strTipoMoneda;
                                            NewTran.tran_strCodigoFranquicia = respApi.response.payment_method_id;
                                            NewTran.tran_strAutorizacion_CUS = respApi.response.id;

                                            // Steps run strictly in sequence: approve the new
                                            // transaction, invoice it, save the original as used,
                                            // activate the client. Each failure throws, and the
                                            // writes already made are not undone here.
                                            if (TranBll.updateTransaction(NewTran))
                                            {
                                                // The invoice is generated for the new recurring
                                                // reference, not for the original registration
                                                // reference.
                                                if (generateInvoice(referencia_recurence, eDatosRegistro.cdgimnasio))
                                                {
                                                    // This persists the in-memory changes made to the
                                                    // original transaction earlier, including
                                                    // tran_bitUsada = true, which makes later calls with
                                                    // this reference fail the reuse check.
                                                    if (TranBll.updateTransaction(Tran))
                                                    {
                                                        //CAMBIO EL ESTADO DEL CLIENTE
                                                        gim_clientes cli_1 = new gim_clientes();
                                                        ClientesBll cliBll_1 = new ClientesBll(eDatosRegistro.cdgimnasio);
                                                        // The client is looked up again with the same
                                                        // two-step lookup so the update works on a fresh
                                                        // instance.
                                                        cli_1 = cliBll_1.GetClienteByIdentificacion(TranDet.det_strIdentificacion, eDatosRegistro.cdgimnasio);
                                                        if (cli_1 == null)
                                                        {
                                                            cli_1 = cliBll_1.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, eDatosRegistro.cdgimnasio);                                                          
                                                        }
                                                            // Setting cli_estado to true is what activates the
                                                            // client after a successful subscription.
                                                            cli_1.cli_estado = true;
                                                            if (cliBll_1.UpdateCliente(cli_1))
                                                            { 
                                                                // Builds the receipt from the new transaction, so it
                                                                // shows the recurring reference and APROBADA state.
                                                                // Passing the card id with automaticDebit 2 selects
                                                                // the "approved" subscription message.
                                                                return getAnswerPayApprovedMercadoPagoSuscripcion(NewTran, TranDet, cli, respApi.response.card_id, 2, "APROBADA");
                                                            }
                                                            else
                                                            {
                                                                throw new Exception("Ocurrio un problema al Actualizar el Estado del cliente");
                                                            }
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                                    }
                                                }
                                                else
                                                {
                                                    throw new Exception("No se Pudo crear la Factura del cliente");
                                                }

                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                            }
                                        }
                                        else if (respApi.response.status == "pending")
                                        {
                                            // A pending subscription returns a receipt built from
                                            // the original transaction. The new PENDIENTE row
                                            // stays stored, and the original is not saved, so it
                                            // remains usable.
                                            return getAnswerPayApprovedMercadoPagoSuscripcion(Tran, TranDet, cli, "", 2, "PENDIENTE");
                                        }
                                        else
                                        {
                                            // Any status other than authorized or pending cancels
                                            // the preapproval at the gateway before a rejected
                                            // receipt is returned. The cancel result is ignored.
                                            var response_cancel = mp.cancelPreapprovalPayment(respApi.response.id);
                                            return getAnswerPayApprovedMercadoPagoSuscripcion(Tran, TranDet, cli, "", 2, "RECHAZADA");
                                        }
                                    }
                                    else
                                    { throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE"); }

                                }
                                else
                                {
                                    // Thrown when neither client lookup found a record for the
                                    // detail's identification.
                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                }

                            }
                            else
                            {
                                // Thrown when the gateway answer could not be deserialized or its
                                // status was not 200 or 201.
                                throw new Exception("No se encontro registro del cliente");
                            }
                        }
                        else
                        {
                            AppCode.PaymentGateway_.MercadoPago.MP_message Errorresponse = new AppCode.PaymentGateway_.MercadoPago.MP_message();
                            // The "response" entry of the gateway answer is deserialized as
                            // MP_message so its message can be appended to the exception text.
                            Errorresponse = JsonConvert.DeserializeObject<AppCode.PaymentGateway_.MercadoPago.MP_message>(JsonConvert.SerializeObject(response["response"]));
                            throw new Exception("No se encontro respuesta de la pasarela intente de nuevo: " + Errorresponse.message);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Maps a transaction, its detail and the client into the receipt object. The estado text
        /// picks the wording, and tarjetaTokenizada together with automaticDebit picks the
        /// subscription message.
        /// </summary>
        private static eRespPago getAnswerPayApprovedMercadoPagoSuscripcion(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, string tarjetaTokenizada, int automaticDebit, string estado)
        {
            dLogs oLog = new dLogs();
            eRespPago response = new eRespPago();
            Funciones fnc = new Funciones();
            GimnasioBll GymBll = new GimnasioBll();
            // Gym data for the receipt (NIT, business name, phone, mail, redirect pages) is loaded
            // from the detail's gym code, not from the transaction.
            gim_gimnasio gym = GymBll.GetGymById(TranDet.cdgimnasio);



            #region SimboloDivisa
            // The symbol defaults to "$" and is replaced only when the branch has a currency row
            // with a non-empty div_strSimbolo.
            string SimboloDivisa = "$";
            SucursalesBll sucBll = new SucursalesBll();
            DataTable tblDivisa = sucBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (tblDivisa != null && tblDivisa.Rows.Count > 0)
                if (tblDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                    SimboloDivisa = tblDivisa.Rows[0]["div_strSimbolo"].ToString();

            #endregion

            // The comparison trims and uppercases estado, so " aprobada" also counts as approved.
            // Any value other than APROBADA or PENDIENTE is shown as rejected.
            response.ResultadoTran = (estado.ToUpper().Trim() == "APROBADA" ? "TRANSACCIÓN APROBADA" : (estado.ToUpper().Trim() == "PENDIENTE" ? "TRANSACCIÓN PENDIENTE" : "TRANSACCIÓN RECHAZADA"));
            response.MensajeNuevo = (estado.ToUpper().Trim() == "APROBADA" ? "Su pago ha sido realizado con éxito" : (estado.ToUpper().Trim() == "PENDIENTE" ? "Su pago esta pendiente por ser procesado" : "Su pago ha sido rechazado"));
            response.boton = "0";
            response.IdGym = gym.cdgimnasio.ToString();
            response.Nit = gym.gim_nit;
            response.RazonSocial = gym.gim_razon_social;
            response.ResultadoTranSubs = (estado.ToUpper().Trim() == "APROBADA" ? "SUBSCRIPCIÓN APROBADA" : (estado.ToUpper().Trim() == "PENDIENTE" ? "SUBSCRIPCIÓN PENDIENTE" : "SUBSCRIPCIÓN RECHAZADA"));
            response.FechaSubs = Tran.tran_dtmFecha.ToString();
            // The approved subscription message needs a non-empty token and automaticDebit equal
            // to 2. The pending and rejected callers pass an empty token, so they get the pending
            // or rejected wording instead.
            if (tarjetaTokenizada != null && tarjetaTokenizada != "" && automaticDebit == 2)
            {
                response.MensajeNuevoSubs = "Su suscripción al plan " + TranDet.det_strNombrePlan + " ha sido aprobada";
            }
            else
            {
                response.MensajeNuevoSubs = "Su suscripción al plan " + TranDet.det_strNombrePlan + (estado.ToUpper().Trim() == "PENDIENTE" ? " está pendiente" : (estado.ToUpper().Trim() == "PENDIENTE" ? " ha sido  rechazada" : " ha sido  rechazada"));
            }


            #region calculo de totales 
            decimal valor_total_tran = 0;
            decimal iva_total_tran = 0;

            // With an admin charge, the total and the tax both add the product and the admin fee,
            // where tax is the with-tax value minus the without-tax value. Example: product 119
            // and 100, admin 11.90 and 10 give a total of 130.90 and tax of 20.90. Without an
            // admin charge, only the product values are used.
            if ((TranDet.det_intAdminCashingId != null) && (TranDet.det_intAdminCashingId > 0))
            {
                var valorSinComisProducto = TranDet.det_dcmValor_CI;
                var valorSinComisAdmin = TranDet.det_dcmValorAdmin_CI;
                valor_total_tran = Convert.ToDecimal(valorSinComisProducto + valorSinComisAdmin);
                valorSinComisProducto = (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
                valorSinComisAdmin = (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI);
                iva_total_tran = Convert.ToDecimal(valorSinComisProducto + valorSinComisAdmin);
            }
            else
            {
                valor_total_tran = TranDet.det_dcmValor_CI;
                iva_total_tran = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }


            #endregion
            // "N2" formats with two decimals and the current culture's separators, and the symbol
            // is prefixed with no space, for example "$130.90".
            response.Valor = SimboloDivisa + valor_total_tran.ToString("N2");
            response.Iva = SimboloDivisa + iva_total_tran.ToString("N2");
            response.Fecha = Tran.tran_dtmFecha.ToString();

            // Translates the stored franchise code into a display name. Two pairs of codes share
            // one name, and any code not listed is shown exactly as stored.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    response.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    response.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    response.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    response.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    response.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    response.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    response.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    response.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    response.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    response.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    response.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    response.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    response.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    response.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    response.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    response.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    response.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    response.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            response.Banco = Tran.tran_strNombreBanco;
            response.Descripcion = "PROCESO DE REGISTRO";
            response.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // Receipt, subscription receipt and CUS authorization all show the same field. For the
            // recurring transaction this is the Mercado Pago preapproval id.
            response.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            response.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            response.Recibo = Tran.tran_strAutorizacion_CUS;
            response.Referencia = Tran.tran_strReferencia;
            // Reads the requester's address from the current HTTP request, so this method only
            // works while a request is being handled.
            response.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            response.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // The name is the client's first names and both surnames joined with spaces.
            response.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            response.Correo = cli.cli_mail;
            response.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            response.MedioPago = Tran.tran_strMedioPago;
            response.Plan = TranDet.det_strNombrePlan;
            response.Sucursal = TranDet.det_strNombreSucursal;
            // Branches in pre-opening show a fixed text instead of a start date. Otherwise the
            // start date uses the long date pattern "D" of the current culture.
            if (fnc.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                response.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                response.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            response.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
            // The registration URL is the request's scheme, host and port, then the application
            // path, then the gym's registration path, with a null path treated as empty.
            response.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);

            return response;
        }
    }
}
