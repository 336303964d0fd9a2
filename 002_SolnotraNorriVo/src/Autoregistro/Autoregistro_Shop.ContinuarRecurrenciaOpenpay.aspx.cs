/*
 * Completes a card subscription started earlier through Openpay. It loads an existing transaction
 * and its detail by the reference the browser sends, stores the new card token, makes sure the
 * gym's client has an Openpay customer with a card bound to that token, and then records a second,
 * recurring transaction under a fresh reference. Whether the plan costs nothing, or which status
 * Openpay returns for the charge, decides if both transaction rows end approved, pending or
 * rejected. An approved outcome also registers an automatic debit, generates the invoice, applies
 * promotional codes and activates the client. Every failure is raised as an exception with a
 * Spanish message, and rows written before the failing step stay written because nothing here
 * undoes them.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using NorriVo.Core.Entidades;
using MercadoPago.Client.Payment;
using MercadoPago.Config;
using MercadoPago.Client.PaymentMethod;
using MercadoPago.Resource.Payment;
using System.Security.Cryptography;
using System.IO.Compression;
using BLL = NorriVo.Core.BLL;
using DAL = NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region "Web Methods"
        #region "Openpay"
        /// <summary>
        /// Page method called from client script. datosRegistro supplies the gym code (cdgimnasio),
        /// the client identification and the names. datosTokenOpenPay carries the token id and the
        /// card brand and number. datosPagoOpenpay.reference names the transaction that already
        /// exists. deviceSessionId and renueve are passed unchanged to every Openpay service call.
        /// urlRespuestaPago is the base of the returned URL. Every path that does not throw returns
        /// that base with the new recurring reference appended.
        /// </summary>
        [WebMethod]
        public static string ContinuarRecurrenciaOpenpay(eDatosRegistro datosRegistro, bool renueve,
            string deviceSessionId, dataOpenpay datosTokenOpenPay,
            Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay.DatosPagoOpenpay datosPagoOpenpay, string urlRespuestaPago)
        {
            // Stays empty unless the token id is present, and every later use of it happens inside
            // that branch, so no Openpay call is ever made with an empty token.
            string tokenOpenpay = "";
            // One Openpay service instance serves the customer, card and charge calls for the
            // whole request.
            var serv = new AppCode.PaymentGateway_.Openpay.Openpay();
            // These two flags hold the booleans returned by the customer and card creation calls;
            // only true lets the flow go on.
            bool customer = false;
            bool card = false;
            string stRespuestaTransaccion = "";
            string urlRespuesta = "";
            // Holds the charge response once crearCargoOpenpay assigns it. Until then it is a
            // newly constructed object, and the zero-amount paths copy its currency, brand, id and
            // bank name in that state.
            AppCode.PaymentGateway_.Openpay.RespuestaTransaccionCobroOp respWompi =
                new AppCode.PaymentGateway_.Openpay.RespuestaTransaccionCobroOp();
            //paso 1 obtener transaccion y detalle
            BLL.PEL_TransaccionesBll businessT = new BLL.PEL_TransaccionesBll(datosRegistro.cdgimnasio);
            DAL.PEL_Transaccion datosTransaccion = new DAL.PEL_Transaccion();
            DAL.PEL_TransaccionDetalle datosDetalle = new DAL.PEL_TransaccionDetalle();
            //buscar orden de cobro
            string referenciaTransaccion = datosPagoOpenpay.reference;
            // The lookup uses both the reference and the gym code, so a reference that belongs to
            // another gym is treated as not found and the method stops before writing anything.
            datosTransaccion = businessT.GetTransactionByReferencia(referenciaTransaccion, datosRegistro.cdgimnasio);
            if (datosTransaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            // The detail holds the amounts, plan, branch, promo codes and the identification later
            // used to find the client. A missing detail throws the same message as a missing
            // header, so the message alone does not tell which lookup failed.
            datosDetalle = businessT.GetTransactionDetalleByReferencia(referenciaTransaccion, datosRegistro.cdgimnasio);
            if (datosDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            // Filled only when a new token row is built, from the last four characters of the card
            // number.
            string lfour = "";
            // A null or empty token id skips the whole flow and lands on the final else, which
            // throws before any token, transaction or client is written.
            if (datosTokenOpenPay.id != null && datosTokenOpenPay.id != "")
            {
                tokenOpenpay = datosTokenOpenPay.id;
                DAL.PEL_Tokens tokenIn = new DAL.PEL_Tokens();
                DAL.PEL_Tokens tokenIdExiste = new DAL.PEL_Tokens();
                BLL.PEL_TokenBll businessTok = new BLL.PEL_TokenBll();
                // Duplicate check: if a row with this token id already exists the method throws
                // before writing anything, so resubmitting the same token always fails rather than
                // creating a second subscription.
                tokenIdExiste = businessTok.GetTokenByIdToken(datosTokenOpenPay.id);
                if (tokenIdExiste == null)
                {
                    // The new token row belongs to this gym and to the identification from
                    // datosRegistro, takes its brand from the token's card, uses one installment
                    // and an empty bank name, and starts inactive; it is switched later only on
                    // the completed and in-progress outcomes.
                    tokenIn.cdgimnasio = datosRegistro.cdgimnasio;
                    tokenIn.tk_Franquicia = datosTokenOpenPay.card.brand;
                    tokenIn.tk_Identificacion = datosRegistro.identifiClient;
                    tokenIn.tk_NombreBanco = "";
                    tokenIn.tk_NumeroCuotas = 1;
                    tokenIn.tk_TokenId = tokenOpenpay;
                    tokenIn.tk_UltimosCuatro = "";
                    tokenIn.tk_Activa = false;
                    // The device session id is kept with the token as well as being forwarded to
                    // each Openpay call.
                    tokenIn.DeviceSessionId = deviceSessionId;
                    // Takes the last four characters of the card number: for a 16-character number
                    // that is indexes 12 to 15. A number shorter than four characters makes
                    // Substring throw ArgumentOutOfRangeException, and a null number throws before
                    // the token is inserted.
                    lfour = datosTokenOpenPay.card.card_number.Substring(datosTokenOpenPay.card.card_number.Length - 4, 4);
                    tokenIn.tk_UltimosCuatro = lfour;
                    // The tokenization log row is written only after the token insert reports
                    // success; a failed insert throws and no log is written.
                    if (businessTok.InsertToken(tokenIn))
                    {
                        // The log entry records the gym, the client identification, the current
                        // time, the client's first and last name joined by a space as the creating
                        // user, and a description that includes the token id.
                        DAL.LogMovimientoDebitoAutomatico logToken = new DAL.LogMovimientoDebitoAutomatico();
                        BLL.LogMovimientoDebitoAutomaticoBll logTokenBussines = new BLL.LogMovimientoDebitoAutomaticoBll();
                        logToken.cdgimnasio = datosRegistro.cdgimnasio;
                        logToken.IdentificacionCliente = datosRegistro.identifiClient;
                        logToken.FechaCreacion = DateTime.Now;
                        logToken.UsuarioCreacion = datosRegistro.nameClient + " " + datosRegistro.lastName;
                        logToken.Descripcion = "Tokenizacion Openpay: " + tokenOpenpay;
                        logTokenBussines.Insert(logToken);
                    }
                    else
                    {
                        throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                    }
                }
                else
                {
                    throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                }
                // The client is searched with the identification from the stored transaction
                // detail, not from datosRegistro. The first lookup is tried, then the second one
                // as a fallback, and only if both return null does the method throw at the final
                // client check. By then the token row and its log entry already exist.
                DAL.gim_clientes cliente = new DAL.gim_clientes();
                BLL.ClientesBll businessCli = new BLL.ClientesBll(datosRegistro.cdgimnasio);
                cliente = businessCli.GetClienteByIdentificacion(datosDetalle.det_strIdentificacion,
                    datosRegistro.cdgimnasio);
                if (cliente == null)
                {
                    cliente = businessCli.GetClienteByIdentificacionStringYGym(datosDetalle.det_strIdentificacion,
                        datosRegistro.cdgimnasio);
                }
                if (cliente != null)
                {
                    // A client without an Openpay customer id gets a customer, then a card, and
                    // then runs the whole flow inside this block. Every path in this block returns
                    // or throws, so the code after it runs only for clients that already have an
                    // Openpay id.
                    if (cliente.ID_Openpay == null || cliente.ID_Openpay == "")
                    {
                        // Creates the Openpay customer from the registration data, the token and
                        // both stored records; a false result throws with the card message in the
                        // matching else.
                        customer = serv.crearClienteOpenPay(datosRegistro, renueve, deviceSessionId, tokenOpenpay,
                            datosPagoOpenpay, datosTransaccion, datosDetalle);
                        if (customer == true)
                        {
                            // Binds a card to the customer using the token. A false result throws,
                            // and the inner else's message is the one reached here.
                            card = serv.crearTarjetaConToken(datosRegistro, renueve, deviceSessionId, tokenOpenpay,
                                    datosPagoOpenpay, datosTransaccion, datosDetalle);
                            if (card == true)
                            {
                                // The recurring reference is a twelve-digit year-to-second
                                // timestamp followed by the gym code and the client
                                // identification. For gym 5 and identification 123, the twelve
                                // digits are followed by 5123. Two calls for the same gym and
                                // client within the same second produce the same reference.
                                string refRec = DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio +
                                                datosRegistro.identifiClient;
                                // Calling ToString on a string returns the same value, so this
                                // line does not change refRec.
                                refRec = refRec.ToString();
                                // The recurring transaction copies gateway, merchant, account,
                                // card expiry, session and identifiers from the original. It
                                // starts as PENDIENTE, unused, with empty authorization, bank,
                                // currency and reason fields, with the brand taken from the token
                                // card and the payment medium "TC".
                                DAL.PEL_Transaccion datosTransaccionIn = new DAL.PEL_Transaccion();
                                DAL.PEL_TransaccionDetalle datosDetalleIn = new DAL.PEL_TransaccionDetalle();
                                datosTransaccionIn.tran_strReferencia = refRec;
                                datosTransaccionIn.tran_strTipoPago = "RECURRENTE";
                                datosTransaccionIn.tran_dtmFecha = DateTime.Now;
                                datosTransaccionIn.tran_strTokenUtilizado = tokenOpenpay;
                                datosTransaccionIn.ReferenceCollcet = "";
                                datosTransaccionIn.AccountID = datosTransaccion.AccountID;
                                // Both new rows get the same fixed thirty-character bits_replica
                                // value, and tran_modificado is set to 1.
                                datosTransaccionIn.bits_replica = "111111111111111111111111111111";
                                datosTransaccionIn.cdgimnasio = datosTransaccion.cdgimnasio;
                                datosTransaccionIn.CodigoPasarela = datosTransaccion.CodigoPasarela;
                                datosTransaccionIn.cokie = datosTransaccion.cokie;
                                datosTransaccionIn.LastDigits = datosTransaccion.LastDigits;
                                datosTransaccionIn.MerchantID = datosTransaccion.MerchantID;
                                datosTransaccionIn.MonthExpirate = datosTransaccion.MonthExpirate;
                                datosTransaccionIn.PaymentMethodID = datosTransaccion.PaymentMethodID;
                                datosTransaccionIn.Quote = datosTransaccion.Quote;
                                // This overwrites the empty ReferenceCollcet assigned a few lines
                                // above, so the stored value is always the original transaction's.
                                datosTransaccionIn.ReferenceCollcet = datosTransaccion.ReferenceCollcet;
                                datosTransaccionIn.sessionID = datosTransaccion.sessionID;
                                datosTransaccionIn.tran_bitUsada = false;
                                datosTransaccionIn.tran_Identificador = datosTransaccion.tran_Identificador;
                                // Copied from the original for the insert; the status updates
                                // below overwrite it with 1 on approval or rejection.
                                datosTransaccionIn.tran_intTransactionId = datosTransaccion.tran_intTransactionId;
                                datosTransaccionIn.tran_LlaveMD5 = "";
                                datosTransaccionIn.tran_LlaveTransaccional = datosTransaccion.tran_LlaveTransaccional;
                                datosTransaccionIn.tran_modificado = 1;
                                datosTransaccionIn.tran_PaymentGatewayId = datosTransaccion.tran_PaymentGatewayId;
                                datosTransaccionIn.tran_strAutorizacion_CUS = "";
                                datosTransaccionIn.tran_strCodigoFranquicia = datosTokenOpenPay.card.brand;
                                datosTransaccionIn.tran_strEstado = "PENDIENTE";
                                datosTransaccionIn.tran_strMedioPago = "TC";
                                datosTransaccionIn.tran_strNombreBanco = "";
                                datosTransaccionIn.tran_strReasonCode = "";
                                datosTransaccionIn.tran_strReasonText = "";
                                datosTransaccionIn.tran_strTipoMoneda = "";
                                datosTransaccionIn.YearExpirate = datosTransaccion.YearExpirate;
                                datosTransaccionIn.strTransactionId = datosTransaccion.strTransactionId;
                                // The new detail is tied to the recurring reference through
                                // FK_strReferencia. It copies every amount, commission, plan,
                                // branch, code, email and identification from the original detail,
                                // marks the purchase type as "PROCESO DE REGISTRO", and sets
                                // det_modificado to 1.
                                datosDetalleIn.FK_strReferencia = refRec;
                                datosDetalleIn.bits_replica = "111111111111111111111111111111";
                                datosDetalleIn.cdgimnasio = datosDetalle.cdgimnasio;
                                datosDetalleIn.det_dcmCommissionValueDA_CI = datosDetalle.det_dcmCommissionValueDA_CI;
                                datosDetalleIn.det_dcmCommissionValueDA_SI = datosDetalle.det_dcmCommissionValueDA_SI;
                                datosDetalleIn.det_dcmValorAdi_CI = datosDetalle.det_dcmValorAdi_CI;
                                datosDetalleIn.det_dcmValorAdi_SI = datosDetalle.det_dcmValorAdi_SI;
                                datosDetalleIn.det_dcmValorAdmin_CI = datosDetalle.det_dcmValorAdmin_CI;
                                datosDetalleIn.det_dcmValorAdmin_SI = datosDetalle.det_dcmValorAdmin_SI;
                                datosDetalleIn.det_dcmValor_CI = datosDetalle.det_dcmValor_CI;
                                datosDetalleIn.det_dcmValor_SI = datosDetalle.det_dcmValor_SI;
                                datosDetalleIn.det_dtmFechaInicio = datosDetalle.det_dtmFechaInicio;
                                datosDetalleIn.det_intAdminCashingId = datosDetalle.det_intAdminCashingId;
                                datosDetalleIn.det_intIdPlan = datosDetalle.det_intIdPlan;
                                datosDetalleIn.det_intIdSucursal = datosDetalle.det_intIdSucursal;
                                datosDetalleIn.det_modificado = 1;
                                datosDetalleIn.det_strCodigoConvenio = datosDetalle.det_strCodigoConvenio;
                                datosDetalleIn.det_strCodigoPromoActividad = datosDetalle.det_strCodigoPromoActividad;
                                datosDetalleIn.det_strCodigoReferido = datosDetalle.det_strCodigoReferido;
                                datosDetalleIn.det_strCorreoMembresia = datosDetalle.det_strCorreoMembresia;
                                datosDetalleIn.det_strIdentificacion = datosDetalle.det_strIdentificacion;
                                datosDetalleIn.det_strIdentificacionMemb = datosDetalle.det_strIdentificacionMemb;
                                datosDetalleIn.det_strNombrePlan = datosDetalle.det_strNombrePlan;
                                datosDetalleIn.det_strNombreSucursal = datosDetalle.det_strNombreSucursal;
                                datosDetalleIn.det_strTipoCompra = "PROCESO DE REGISTRO";
                                datosDetalleIn.det_strCodigoPromoCampana = datosDetalle.det_strCodigoPromoCampana;
                                // Header and detail are inserted in one call. A false result
                                // throws "Crear la Transacción RECURRENTE", and the original
                                // transaction keeps its earlier state.
                                if (businessT.InsertTransaction(datosTransaccionIn, datosDetalleIn))
                                {
                                    // Free-plan test: only the base value and the additional
                                    // value, each in its _CI and _SI form, are checked. Admin and
                                    // commission amounts do not take part. For example, all four
                                    // at 0 with an admin value of 5000 still skips the charge and
                                    // approves directly.
                                    if (datosDetalleIn.det_dcmValor_CI == 0 && datosDetalleIn.det_dcmValor_SI == 0 && datosDetalleIn.det_dcmValorAdi_CI == 0 && datosDetalleIn.det_dcmValorAdi_SI == 0)
                                    {
                                        // With nothing to charge, the original is marked approved
                                        // and used, with transaction id 1, gateway code "07", the
                                        // token recorded, and bank name and currency left empty.
                                        datosTransaccion.tran_strEstado = "APROBADA";
                                        datosTransaccion.tran_strReasonText = "Aprobada";
                                        datosTransaccion.tran_strReasonCode = "";
                                        datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                        datosTransaccion.tran_LlaveMD5 = "";
                                        datosTransaccion.CodigoPasarela = "07";
                                        datosTransaccion.tran_intTransactionId = 1;
                                        datosTransaccion.tran_bitUsada = true;
                                        datosTransaccion.tran_strNombreBanco = ""; ;
                                        datosTransaccion.tran_strTipoMoneda = "";
                                        // The original row is updated first. If this fails, the
                                        // method throws the SUBSCRIPCIÓN message, and the
                                        // recurring row inserted above stays PENDIENTE.
                                        if (businessT.updateTransaction(datosTransaccion))
                                        {
                                            // Looks up the inactive token row matching the one
                                            // inserted earlier and updates its state when found.
                                            // If none is found the flow continues without error.
                                            DAL.PEL_Tokens tokenUpdateDisable = new DAL.PEL_Tokens();
                                            tokenUpdateDisable = businessTok.GetTokenByIdTokenINACTIVO(tokenIn);
                                            if (tokenUpdateDisable != null)
                                            {
                                                businessTok.updateTokenEstado(tokenUpdateDisable);
                                            }
                                            // saveAutomaticDebitWompi gets the recurring
                                            // reference, the gym and the token. Only a positive id
                                            // is accepted, and it is then linked to the new detail
                                            // through updateAutomaticDebit. Zero or a negative id
                                            // throws after the original is already approved.
                                            int idDebitoAutomatico = 0;
                                            idDebitoAutomatico = saveAutomaticDebitWompi(refRec, datosRegistro.cdgimnasio, tokenOpenpay);
                                            if (idDebitoAutomatico > 0)
                                            {
                                                updateAutomaticDebit(datosDetalleIn, idDebitoAutomatico);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                            }
                                            // The recurring row is approved with currency, brand,
                                            // authorization id and bank name copied from the
                                            // response object. On this zero-amount path no charge
                                            // was made, and tran_strTipoMoneda is assigned twice
                                            // with the same value.
                                            datosTransaccionIn.tran_strEstado = "APROBADA";
                                            datosTransaccionIn.tran_strReasonText = "Aprobada";
                                            datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                            datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                            datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                            datosTransaccionIn.tran_strNombreBanco = respWompi.bank_name;
                                            datosTransaccionIn.tran_intTransactionId = 1;
                                            datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                            // The invoice is requested only after the recurring
                                            // row is saved, using the recurring reference. A false
                                            // result throws "No se Pudo crear la Factura".
                                            if (businessT.updateTransaction(datosTransaccionIn))
                                            {
                                                if (generateInvoice(refRec, datosRegistro.cdgimnasio))
                                                {
                                                    DAL.gim_detalle_factura datosFactura = new DAL.gim_detalle_factura();
                                                    BLL.DetalleFacturaBll businessFactura = new BLL.DetalleFacturaBll();
                                                    // The invoice number is looked up by the original
                                                    // transaction's reference, not by refRec. When
                                                    // nothing is found, promotional codes are skipped
                                                    // without error.
                                                    datosFactura = businessFactura.GetNumeroFactbyComprobante(datosTransaccion.tran_strReferencia);
                                                    if (datosFactura != null)
                                                    {
                                                        // Promotional codes are applied with the original
                                                        // detail and the invoice number found above.
                                                        managmentPromotionalCodes(datosDetalle, datosFactura.det_factura);
                                                    }
                                                    // The client is read again with the same two-step
                                                    // lookup before it is activated, so the update works
                                                    // on a fresh copy rather than the object loaded at
                                                    // the start.
                                                    DAL.gim_clientes clientest = new DAL.gim_clientes();
                                                    clientest = businessCli.GetClienteByIdentificacion(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    if (clientest == null)
                                                    {
                                                        clientest = businessCli.GetClienteByIdentificacionStringYGym(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    }
                                                    clientest.cli_estado = true;
                                                    if (businessCli.UpdateCliente(clientest))
                                                    {
                                                        // The response reference is appended with "&", so
                                                        // the base is expected to already carry a query
                                                        // string. A base ending in "?id=9" becomes
                                                        // "?id=9&refTranOP=" followed by refRec.
                                                        urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                        return urlRespuesta;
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
                                                throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                        }
                                    }
                                    else
                                    {
                                        // A paid plan is charged through Openpay using the
                                        // original transaction and detail and the new reference.
                                        // Only the returned status string decides which branch
                                        // runs next.
                                        respWompi = serv.crearCargoOpenpay(datosRegistro, renueve, deviceSessionId, tokenOpenpay,
                                        datosPagoOpenpay, datosTransaccion,
                                        datosDetalle, refRec);
                                        stRespuestaTransaccion = respWompi.status;
                                        // Statuses are matched with Contains, in this order:
                                        // completed, in_progress, failed. Any other value, for
                                        // example "cancelled", falls to the last else and is
                                        // recorded as a rejection.
                                        if (stRespuestaTransaccion.Contains("completed"))
                                        {
                                            // Same writes as the free-plan approval, except that
                                            // bank name and currency come from the charge
                                            // response.
                                            datosTransaccion.tran_strEstado = "APROBADA";
                                            datosTransaccion.tran_strReasonText = "Aprobada";
                                            datosTransaccion.tran_strReasonCode = "";
                                            datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                            datosTransaccion.tran_LlaveMD5 = "";
                                            datosTransaccion.CodigoPasarela = "07";
                                            datosTransaccion.tran_intTransactionId = 1;
                                            datosTransaccion.tran_bitUsada = true;
                                            datosTransaccion.tran_strNombreBanco = respWompi.bank_name; ;
                                            datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                            if (businessT.updateTransaction(datosTransaccion))
                                            {
                                                // The token state is updated only on the completed
                                                // and in-progress outcomes; the rejection branches
                                                // leave the token row inactive.
                                                DAL.PEL_Tokens tokenUpdateDisable = new DAL.PEL_Tokens();
                                                tokenUpdateDisable = businessTok.GetTokenByIdTokenINACTIVO(tokenIn);
                                                if (tokenUpdateDisable != null)
                                                {
                                                    businessTok.updateTokenEstado(tokenUpdateDisable);
                                                }
                                                // The automatic debit is registered only after the
                                                // original transaction is saved as approved. A
                                                // non-positive id throws and leaves that approval in
                                                // place.
                                                int idDebitoAutomatico = 0;
                                                idDebitoAutomatico = saveAutomaticDebitWompi(refRec, datosRegistro.cdgimnasio, tokenOpenpay);
                                                if (idDebitoAutomatico > 0)
                                                {
                                                    updateAutomaticDebit(datosDetalleIn, idDebitoAutomatico);
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                                }
                                                // The recurring row takes its currency, brand,
                                                // authorization id and bank name from the charge
                                                // response, and transaction id 1.
                                                datosTransaccionIn.tran_strEstado = "APROBADA";
                                                datosTransaccionIn.tran_strReasonText = "Aprobada";
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                                datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                                datosTransaccionIn.tran_strNombreBanco = respWompi.bank_name;
                                                datosTransaccionIn.tran_intTransactionId = 1;
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                if (businessT.updateTransaction(datosTransaccionIn))
                                                {
                                                    // Invoice, promotional codes and client activation
                                                    // follow the same order as the free-plan branch. The
                                                    // invoice number is again looked up by the original
                                                    // reference.
                                                    if (generateInvoice(refRec, datosRegistro.cdgimnasio))
                                                    {
                                                        DAL.gim_detalle_factura datosFactura = new DAL.gim_detalle_factura();
                                                        BLL.DetalleFacturaBll businessFactura = new BLL.DetalleFacturaBll();
                                                        datosFactura =
                                                            businessFactura.GetNumeroFactbyComprobante(datosTransaccion
                                                                .tran_strReferencia);
                                                        if (datosFactura != null)
                                                        {
                                                            managmentPromotionalCodes(datosDetalle, datosFactura.det_factura);
                                                        }
                                                        DAL.gim_clientes clientest = new DAL.gim_clientes();
                                                        clientest = businessCli.GetClienteByIdentificacion(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                        if (clientest == null)
                                                        {
                                                            clientest = businessCli.GetClienteByIdentificacionStringYGym(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                        }
                                                        // Activation assumes one of the two lookups found
                                                        // the client; the result of UpdateCliente decides
                                                        // between returning the URL and throwing.
                                                        clientest.cli_estado = true;
                                                        if (businessCli.UpdateCliente(clientest))
                                                        {
                                                            urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                            return urlRespuesta;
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
                                                    throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                            }
                                        }
                                        else if (stRespuestaTransaccion.Contains("in_progress"))
                                        {
                                            // Pending charge: the token state is updated first.
                                            // The original becomes PENDIENTE, unused, with
                                            // transaction id 0, which sets it apart from settled
                                            // rows. No automatic debit, invoice or promo handling
                                            // happens on this path.
                                            DAL.PEL_Tokens tokenUpdateDisable = new DAL.PEL_Tokens();
                                            tokenUpdateDisable = businessTok.GetTokenByIdTokenINACTIVO(tokenIn);
                                            if (tokenUpdateDisable != null)
                                            {
                                                businessTok.updateTokenEstado(tokenUpdateDisable);
                                            }
                                            datosTransaccion.tran_strEstado = "PENDIENTE";
                                            datosTransaccion.tran_strReasonText = "Pendiente";
                                            datosTransaccion.tran_strReasonCode = "";
                                            datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                            datosTransaccion.tran_LlaveMD5 = "";
                                            datosTransaccion.CodigoPasarela = "07";
                                            datosTransaccion.tran_intTransactionId = 0;
                                            datosTransaccion.tran_bitUsada = false;
                                            datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                            if (businessT.updateTransaction(datosTransaccion))
                                            {
                                                // The recurring row becomes pending and receives the
                                                // response's brand and authorization id; on this
                                                // path its bank name is not set.
                                                datosTransaccionIn.tran_strEstado = "PENDIENTE";
                                                datosTransaccionIn.tran_strReasonText = "Pendiente";
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                                datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                if (businessT.updateTransaction(datosTransaccionIn))
                                                {
                                                    // The pending path activates the client object
                                                    // loaded at the start instead of reading it again;
                                                    // that object is known to be non-null here.
                                                    cliente.cli_estado = true;
                                                    if (businessCli.UpdateCliente(cliente))
                                                    {
                                                        urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                        return urlRespuesta;
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("Ocurrio un problema al Actualizar el Estado del cliente");
                                                    }
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN en Pendiente");
                                            }
                                        }
                                        else if (stRespuestaTransaccion.Contains("failed"))
                                        {
                                            // Failed charge: both rows are marked RECHAZADA, used,
                                            // with transaction id 1. There is no token change,
                                            // debit, invoice or client activation. The returned
                                            // URL has the same shape as on success, so the outcome
                                            // is only visible in the stored rows.
                                            datosTransaccion.tran_strEstado = "RECHAZADA";
                                            datosTransaccion.tran_strReasonText = "Rechazada";
                                            datosTransaccion.tran_strReasonCode = "";
                                            datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                            datosTransaccion.tran_LlaveMD5 = "";
                                            datosTransaccion.CodigoPasarela = "07";
                                            datosTransaccion.tran_intTransactionId = 1;
                                            datosTransaccion.tran_bitUsada = true;
                                            datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                            if (businessT.updateTransaction(datosTransaccion))
                                            {
                                                datosTransaccionIn.tran_strEstado = "RECHAZADA";
                                                datosTransaccionIn.tran_strReasonText = "Rechazada";
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                                datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                                datosTransaccionIn.tran_intTransactionId = 1;
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                if (businessT.updateTransaction(datosTransaccionIn))
                                                {
                                                    urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                    return urlRespuesta;
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN en Rechazada");
                                            }
                                        }
                                        else
                                        {
                                            // Any status not matched above is written exactly like
                                            // a failed charge, so an unexpected gateway status
                                            // never approves the subscription.
                                            datosTransaccion.tran_strEstado = "RECHAZADA";
                                            datosTransaccion.tran_strReasonText = "Rechazada";
                                            datosTransaccion.tran_strReasonCode = "";
                                            datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                            datosTransaccion.tran_LlaveMD5 = "";
                                            datosTransaccion.CodigoPasarela = "07";
                                            datosTransaccion.tran_intTransactionId = 1;
                                            datosTransaccion.tran_bitUsada = true;
                                            datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                            if (businessT.updateTransaction(datosTransaccion))
                                            {
                                                datosTransaccionIn.tran_strEstado = "RECHAZADA";
                                                datosTransaccionIn.tran_strReasonText = "Rechazada";
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                                datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                                datosTransaccionIn.tran_intTransactionId = 1;
                                                datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                                if (businessT.updateTransaction(datosTransaccionIn))
                                                {
                                                    urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                    return urlRespuesta;
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN en Rechazada");
                                            }
                                        }
                                    }
                                    
                                }
                                else
                                {
                                    throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo crear un token con tarjeta en Openpay");
                            }
                        }
                        else
                        {
                            throw new Exception("No se puedo crear una tarjeta con token en Openpay");
                        }
                    }
                    // Reached only when the client already has an Openpay customer id, so only the
                    // card is bound to the token before the same flow runs again.
                    card = serv.crearTarjetaConToken(datosRegistro, renueve, deviceSessionId, tokenOpenpay,
                        datosPagoOpenpay, datosTransaccion, datosDetalle);
                    // A false card result throws the token-with-card message in the matching else.
                    if (card == true)
                    {
                        // Same reference format as the other path: a second-resolution timestamp
                        // followed by gym code and identification.
                        string refRec = DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio +
                                        datosRegistro.identifiClient;
                        refRec = refRec.ToString();
                        // This block repeats the field copying of the new-customer path, so any
                        // change to the stored record layout must be made in both copies.
                        DAL.PEL_Transaccion datosTransaccionIn = new DAL.PEL_Transaccion();
                        DAL.PEL_TransaccionDetalle datosDetalleIn = new DAL.PEL_TransaccionDetalle();
                        datosTransaccionIn.tran_strReferencia = refRec;
                        datosTransaccionIn.tran_strTipoPago = "RECURRENTE";
                        datosTransaccionIn.tran_dtmFecha = DateTime.Now;
                        datosTransaccionIn.tran_strTokenUtilizado = tokenOpenpay;
                        datosTransaccionIn.ReferenceCollcet = "";
                        datosTransaccionIn.AccountID = datosTransaccion.AccountID;
                        datosTransaccionIn.bits_replica = "111111111111111111111111111111";
                        datosTransaccionIn.cdgimnasio = datosTransaccion.cdgimnasio;
                        datosTransaccionIn.CodigoPasarela = datosTransaccion.CodigoPasarela;
                        datosTransaccionIn.cokie = datosTransaccion.cokie;
                        datosTransaccionIn.LastDigits = datosTransaccion.LastDigits;
                        datosTransaccionIn.MerchantID = datosTransaccion.MerchantID;
                        datosTransaccionIn.MonthExpirate = datosTransaccion.MonthExpirate;
                        datosTransaccionIn.PaymentMethodID = datosTransaccion.PaymentMethodID;
                        datosTransaccionIn.Quote = datosTransaccion.Quote;
                        datosTransaccionIn.ReferenceCollcet = datosTransaccion.ReferenceCollcet;
                        datosTransaccionIn.sessionID = datosTransaccion.sessionID;
                        datosTransaccionIn.tran_bitUsada = false;
                        datosTransaccionIn.tran_Identificador = datosTransaccion.tran_Identificador;
                        datosTransaccionIn.tran_intTransactionId = datosTransaccion.tran_intTransactionId;
                        datosTransaccionIn.tran_LlaveMD5 = "";
                        datosTransaccionIn.tran_LlaveTransaccional = datosTransaccion.tran_LlaveTransaccional;
                        datosTransaccionIn.tran_modificado = 1;
                        datosTransaccionIn.tran_PaymentGatewayId = datosTransaccion.tran_PaymentGatewayId;
                        datosTransaccionIn.tran_strAutorizacion_CUS = "";
                        datosTransaccionIn.tran_strCodigoFranquicia = datosTokenOpenPay.card.brand;
                        datosTransaccionIn.tran_strEstado = "PENDIENTE";
                        datosTransaccionIn.tran_strMedioPago = "TC";
                        datosTransaccionIn.tran_strNombreBanco = "";
                        datosTransaccionIn.tran_strReasonCode = "";
                        datosTransaccionIn.tran_strReasonText = "";
                        datosTransaccionIn.tran_strTipoMoneda = "";
                        datosTransaccionIn.YearExpirate = datosTransaccion.YearExpirate;
                        datosTransaccionIn.strTransactionId = datosTransaccion.strTransactionId;
                        datosDetalleIn.FK_strReferencia = refRec;
                        // The detail copy mirrors the new-customer path: all amounts and codes
                        // come from the original detail, and the purchase type is fixed.
                        datosDetalleIn.bits_replica = "111111111111111111111111111111";
                        datosDetalleIn.cdgimnasio = datosDetalle.cdgimnasio;
                        datosDetalleIn.det_dcmCommissionValueDA_CI = datosDetalle.det_dcmCommissionValueDA_CI;
                        datosDetalleIn.det_dcmCommissionValueDA_SI = datosDetalle.det_dcmCommissionValueDA_SI;
                        datosDetalleIn.det_dcmValorAdi_CI = datosDetalle.det_dcmValorAdi_CI;
                        datosDetalleIn.det_dcmValorAdi_SI = datosDetalle.det_dcmValorAdi_SI;
                        datosDetalleIn.det_dcmValorAdmin_CI = datosDetalle.det_dcmValorAdmin_CI;
                        datosDetalleIn.det_dcmValorAdmin_SI = datosDetalle.det_dcmValorAdmin_SI;
                        datosDetalleIn.det_dcmValor_CI = datosDetalle.det_dcmValor_CI;
                        datosDetalleIn.det_dcmValor_SI = datosDetalle.det_dcmValor_SI;
                        datosDetalleIn.det_dtmFechaInicio = datosDetalle.det_dtmFechaInicio;
                        datosDetalleIn.det_intAdminCashingId = datosDetalle.det_intAdminCashingId;
                        datosDetalleIn.det_intIdPlan = datosDetalle.det_intIdPlan;
                        datosDetalleIn.det_intIdSucursal = datosDetalle.det_intIdSucursal;
                        datosDetalleIn.det_modificado = 1;
                        datosDetalleIn.det_strCodigoConvenio = datosDetalle.det_strCodigoConvenio;
                        datosDetalleIn.det_strCodigoPromoActividad = datosDetalle.det_strCodigoPromoActividad;
                        datosDetalleIn.det_strCodigoReferido = datosDetalle.det_strCodigoReferido;
                        datosDetalleIn.det_strCorreoMembresia = datosDetalle.det_strCorreoMembresia;
                        datosDetalleIn.det_strIdentificacion = datosDetalle.det_strIdentificacion;
                        datosDetalleIn.det_strIdentificacionMemb = datosDetalle.det_strIdentificacionMemb;
                        datosDetalleIn.det_strNombrePlan = datosDetalle.det_strNombrePlan;
                        datosDetalleIn.det_strNombreSucursal = datosDetalle.det_strNombreSucursal;
                        datosDetalleIn.det_strTipoCompra = "PROCESO DE REGISTRO";
                        datosDetalleIn.det_strCodigoPromoCampana = datosDetalle.det_strCodigoPromoCampana;
                        // The insert of header and detail together must succeed before any status
                        // change; otherwise the RECURRENTE error is thrown.
                        if (businessT.InsertTransaction(datosTransaccionIn, datosDetalleIn))
                        {
                            // Same free-plan test as the other path: only the four base and
                            // additional value fields are compared with zero.
                            if (datosDetalleIn.det_dcmValor_CI == 0 && datosDetalleIn.det_dcmValor_SI == 0 && datosDetalleIn.det_dcmValorAdi_CI == 0 && datosDetalleIn.det_dcmValorAdi_SI == 0)
                            {
                                // Free-plan approval of the original with empty bank and currency,
                                // gateway code "07", and transaction id 1.
                                datosTransaccion.tran_strEstado = "APROBADA";
                                datosTransaccion.tran_strReasonText = "Aprobada";
                                datosTransaccion.tran_strReasonCode = "";
                                datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                datosTransaccion.tran_LlaveMD5 = "";
                                datosTransaccion.CodigoPasarela = "07";
                                datosTransaccion.tran_intTransactionId = 1;
                                datosTransaccion.tran_bitUsada = true;
                                datosTransaccion.tran_strNombreBanco = ""; ;
                                datosTransaccion.tran_strTipoMoneda = "";
                                if (businessT.updateTransaction(datosTransaccion))
                                {
                                    DAL.PEL_Tokens tokenUpdateDisable = new DAL.PEL_Tokens();
                                    tokenUpdateDisable = businessTok.GetTokenByIdTokenINACTIVO(tokenIn);
                                    if (tokenUpdateDisable != null)
                                    {
                                        businessTok.updateTokenEstado(tokenUpdateDisable);
                                    }
                                    // The debit id must be positive before it is linked to the new
                                    // detail; otherwise the method throws with the original
                                    // already approved.
                                    int idDebitoAutomatico = 0;
                                    idDebitoAutomatico = saveAutomaticDebitWompi(refRec, datosRegistro.cdgimnasio, tokenOpenpay);
                                    if (idDebitoAutomatico > 0)
                                    {
                                        updateAutomaticDebit(datosDetalleIn, idDebitoAutomatico);
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                    }
                                    // As in the other free-plan path, these values come from a
                                    // response object that no charge has filled.
                                    datosTransaccionIn.tran_strEstado = "APROBADA";
                                    datosTransaccionIn.tran_strReasonText = "Aprobada";
                                    datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                    datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                    datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                    datosTransaccionIn.tran_strNombreBanco = respWompi.bank_name;
                                    datosTransaccionIn.tran_intTransactionId = 1;
                                    datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                    if (businessT.updateTransaction(datosTransaccionIn))
                                    {
                                        if (generateInvoice(refRec, datosRegistro.cdgimnasio))
                                        {
                                            DAL.gim_detalle_factura datosFactura = new DAL.gim_detalle_factura();
                                            BLL.DetalleFacturaBll businessFactura = new BLL.DetalleFacturaBll();
                                            // The invoice number lookup again uses the original
                                            // reference; a missing result only skips the
                                            // promotional codes.
                                            datosFactura = businessFactura.GetNumeroFactbyComprobante(datosTransaccion.tran_strReferencia);
                                            if (datosFactura != null)
                                            {
                                                managmentPromotionalCodes(datosDetalle, datosFactura.det_factura);
                                            }
                                            // The client is reloaded with the two-step lookup and
                                            // set active; an update failure throws after the
                                            // invoice already exists.
                                            DAL.gim_clientes clientest = new DAL.gim_clientes();
                                            clientest = businessCli.GetClienteByIdentificacion(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            if (clientest == null)
                                            {
                                                clientest = businessCli.GetClienteByIdentificacionStringYGym(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            }
                                            clientest.cli_estado = true;
                                            if (businessCli.UpdateCliente(clientest))
                                            {
                                                urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                return urlRespuesta;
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
                                        throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                }
                            }
                            else
                            {
                                // Charge call for existing Openpay customers, with the same
                                // arguments as the other path.
                                respWompi = serv.crearCargoOpenpay(datosRegistro, renueve, deviceSessionId, tokenOpenpay,
                                datosPagoOpenpay, datosTransaccion,
                                datosDetalle, refRec);
                                stRespuestaTransaccion = respWompi.status;
                                // Same substring matching and order: completed, then in_progress,
                                // then failed, with everything else treated as rejected.
                                if (stRespuestaTransaccion.Contains("completed"))
                                {
                                    // Approval of the original with bank name and currency from
                                    // the charge response.
                                    datosTransaccion.tran_strEstado = "APROBADA";
                                    datosTransaccion.tran_strReasonText = "Aprobada";
                                    datosTransaccion.tran_strReasonCode = "";
                                    datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                    datosTransaccion.tran_LlaveMD5 = "";
                                    datosTransaccion.CodigoPasarela = "07";
                                    datosTransaccion.tran_intTransactionId = 1;
                                    datosTransaccion.tran_bitUsada = true;
                                    datosTransaccion.tran_strNombreBanco = respWompi.bank_name; ;
                                    datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                    if (businessT.updateTransaction(datosTransaccion))
                                    {
                                        // Token state update, then the automatic debit, in the
                                        // same order as the new-customer path.
                                        DAL.PEL_Tokens tokenUpdateDisable = new DAL.PEL_Tokens();
                                        tokenUpdateDisable = businessTok.GetTokenByIdTokenINACTIVO(tokenIn);
                                        if (tokenUpdateDisable != null)
                                        {
                                            businessTok.updateTokenEstado(tokenUpdateDisable);
                                        }
                                        int idDebitoAutomatico = 0;
                                        idDebitoAutomatico = saveAutomaticDebitWompi(refRec, datosRegistro.cdgimnasio, tokenOpenpay);
                                        if (idDebitoAutomatico > 0)
                                        {
                                            updateAutomaticDebit(datosDetalleIn, idDebitoAutomatico);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                        }
                                        // On this path the recurring row's transaction id keeps
                                        // the value copied from the original at insert time,
                                        // because it is not reassigned here.
                                        datosTransaccionIn.tran_strEstado = "APROBADA";
                                        datosTransaccionIn.tran_strReasonText = "Aprobada";
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                        datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                        datosTransaccionIn.tran_strNombreBanco = respWompi.bank_name;
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        if (businessT.updateTransaction(datosTransaccionIn))
                                        {
                                            // Invoice for the recurring reference, then
                                            // promotional codes found by the original reference,
                                            // then client activation.
                                            if (generateInvoice(refRec, datosRegistro.cdgimnasio))
                                            {
                                                DAL.gim_detalle_factura datosFactura = new DAL.gim_detalle_factura();
                                                BLL.DetalleFacturaBll businessFactura = new BLL.DetalleFacturaBll();
                                                datosFactura =
                                                    businessFactura.GetNumeroFactbyComprobante(datosTransaccion
                                                        .tran_strReferencia);
                                                if (datosFactura != null)
                                                {
                                                    managmentPromotionalCodes(datosDetalle, datosFactura.det_factura);
                                                }
                                                DAL.gim_clientes clientest = new DAL.gim_clientes();
                                                clientest = businessCli.GetClienteByIdentificacion(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                if (clientest == null)
                                                {
                                                    clientest = businessCli.GetClienteByIdentificacionStringYGym(datosDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                }
                                                clientest.cli_estado = true;
                                                if (businessCli.UpdateCliente(clientest))
                                                {
                                                    urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                    return urlRespuesta;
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
                                            throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                    }
                                }
                                else if (stRespuestaTransaccion.Contains("in_progress"))
                                {
                                    // Pending on this path also stores the response's bank name on
                                    // both rows, and it leaves the original unused with
                                    // transaction id 0.
                                    DAL.PEL_Tokens tokenUpdateDisable = new DAL.PEL_Tokens();
                                    tokenUpdateDisable = businessTok.GetTokenByIdTokenINACTIVO(tokenIn);
                                    if (tokenUpdateDisable != null)
                                    {
                                        businessTok.updateTokenEstado(tokenUpdateDisable);
                                    }
                                    datosTransaccion.tran_strEstado = "PENDIENTE";
                                    datosTransaccion.tran_strReasonText = "Pendiente";
                                    datosTransaccion.tran_strReasonCode = "";
                                    datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                    datosTransaccion.tran_LlaveMD5 = "";
                                    datosTransaccion.CodigoPasarela = "07";
                                    datosTransaccion.tran_intTransactionId = 0;
                                    datosTransaccion.tran_bitUsada = false;
                                    datosTransaccion.tran_strNombreBanco = respWompi.bank_name; ;
                                    datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                    if (businessT.updateTransaction(datosTransaccion))
                                    {
                                        datosTransaccionIn.tran_strEstado = "PENDIENTE";
                                        datosTransaccionIn.tran_strReasonText = "Pendiente";
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                        datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                        datosTransaccionIn.tran_strNombreBanco = respWompi.bank_name;
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        if (businessT.updateTransaction(datosTransaccionIn))
                                        {
                                            // The client loaded at the start is activated even
                                            // though the charge is still pending.
                                            cliente.cli_estado = true;
                                            if (businessCli.UpdateCliente(cliente))
                                            {
                                                urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                                return urlRespuesta;
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al Actualizar el Estado del cliente");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN en Pendiente");
                                    }
                                }
                                else if (stRespuestaTransaccion.Contains("failed"))
                                {
                                    // Rejection on this path also stores the bank name on both
                                    // rows. The token stays inactive and the URL is still
                                    // returned.
                                    datosTransaccion.tran_strEstado = "RECHAZADA";
                                    datosTransaccion.tran_strReasonText = "Rechazada";
                                    datosTransaccion.tran_strReasonCode = "";
                                    datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                    datosTransaccion.tran_LlaveMD5 = "";
                                    datosTransaccion.CodigoPasarela = "07";
                                    datosTransaccion.tran_intTransactionId = 1;
                                    datosTransaccion.tran_bitUsada = true;
                                    datosTransaccion.tran_strNombreBanco = respWompi.bank_name; ;
                                    datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                    if (businessT.updateTransaction(datosTransaccion))
                                    {
                                        datosTransaccionIn.tran_strEstado = "RECHAZADA";
                                        datosTransaccionIn.tran_strReasonText = "Rechazada";
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                        datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                        datosTransaccionIn.tran_intTransactionId = 1;
                                        datosTransaccionIn.tran_strNombreBanco = respWompi.bank_name; ;
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        if (businessT.updateTransaction(datosTransaccionIn))
                                        {
                                            urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                            return urlRespuesta;
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN en Rechazada");
                                    }
                                }
                                else
                                {
                                    // Unrecognized statuses are written like failures, including
                                    // the bank name from the response.
                                    datosTransaccion.tran_strEstado = "RECHAZADA";
                                    datosTransaccion.tran_strReasonText = "Rechazada";
                                    datosTransaccion.tran_strReasonCode = "";
                                    datosTransaccion.tran_strTokenUtilizado = tokenOpenpay;
                                    datosTransaccion.tran_LlaveMD5 = "";
                                    datosTransaccion.CodigoPasarela = "07";
                                    datosTransaccion.tran_intTransactionId = 1;
                                    datosTransaccion.tran_bitUsada = true;
                                    datosTransaccion.tran_strNombreBanco = respWompi.bank_name; ;
                                    datosTransaccion.tran_strTipoMoneda = respWompi.currency;
                                    if (businessT.updateTransaction(datosTransaccion))
                                    {
                                        datosTransaccionIn.tran_strEstado = "RECHAZADA";
                                        datosTransaccionIn.tran_strReasonText = "Rechazada";
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        datosTransaccionIn.tran_strCodigoFranquicia = respWompi.brand;
                                        datosTransaccionIn.tran_strAutorizacion_CUS = respWompi.id;
                                        datosTransaccionIn.tran_intTransactionId = 1;
                                        datosTransaccionIn.tran_strNombreBanco = respWompi.bank_name; ;
                                        datosTransaccionIn.tran_strTipoMoneda = respWompi.currency;
                                        if (businessT.updateTransaction(datosTransaccionIn))
                                        {
                                            urlRespuesta = urlRespuestaPago + "&refTranOP=" + refRec;
                                            return urlRespuesta;
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar la Transacción de cobro");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN en Rechazada");
                                    }
                                }
                            }
                            
                        }
                        else
                        {
                            // Raised when the recurring header and detail cannot be inserted; the
                            // token row and its log already exist at this point.
                            throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                        }
                    }
                    else
                    {
                        // Card binding failed for a client that already has an Openpay customer;
                        // nothing beyond the token and its log has been written.
                        throw new Exception("No se pudo crear un token con tarjeta en Openpay");
                    }
                }
                else
                {
                    // No client matched the detail's identification with either lookup. The token
                    // row and its log entry remain stored, and any later retry with the same token
                    // fails the duplicate check.
                    throw new Exception("El cliente no se encuentra registrado en SYLATO");
                }
            }
            else
            {
                // Raised when the request carries no token id; only the two transaction lookups
                // have run by then.
                throw new Exception("No se tokenizo la tarjeta usando la pasarela de pagos Openpay");
            }
        }
        #endregion
        #endregion
    }
}
