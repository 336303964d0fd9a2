/*
 * Finishes a Wompi recurring-payment sign-up. The client's card is tokenized and turned into a
 * Wompi payment source, the token is stored inactive, and a RECURRENTE transaction cloned from the
 * earlier subscription transaction is either approved directly (zero value) or charged and then
 * settled from the status Wompi reports for its reference. Approved results save the automatic
 * debit, generate the invoice, apply promotional codes and activate the client. Declined, voided
 * or other results mark both the subscription and recurring rows RECHAZADA. A second page method
 * reports a stored transaction's state through the getAnswerPay helpers, and a small helper picks
 * the card or Nequi charge call. The subscription transaction and its detail must already exist,
 * and they are marked used before the recurring copy is inserted.
 */
using NorriVo.Core.BLL;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Transactions;
using System.Xml.Xsl;
using System.Xml.XPath;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System.Web.Services;
using System.Web.Script.Serialization;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using Newtonsoft.Json;
using System.Threading;
using System.Net.Mail;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Creates a Wompi charge for the given reference and returns the boolean the Wompi call
        /// reports. Only the exact string "CARD" takes the card path, which also passes the card
        /// token, the instalment count and the payment type. Every other value, including null or
        /// "NEQUI", goes to the Nequi call, which receives none of those three.
        /// </summary>
        public static bool crearWompiRecurrencia(global::NorriVo.Core.Entidades.eDatosRegistro datosRegistro, string referencia, int automaticDebit, string tokenContrato, string tokenTarjeta, int payment_source_id, string amount_in_cents, string prefix, string currency,string cuotas, string tipoPago)
        {
            Wompi wompi = new Wompi(datosRegistro.cdgimnasio);
            bool cobroCreado = false;

            // The comparison is ordinal and case-sensitive, so "card" or " CARD" are sent down the
            // Nequi path.
            if (tipoPago == "CARD")
            {
                cobroCreado = wompi.crearTransaccionCobroWompiTarjeta(datosRegistro, referencia, automaticDebit, tokenContrato, tokenTarjeta, payment_source_id, amount_in_cents, prefix, currency, cuotas, tipoPago);
                return cobroCreado;
            }
            else
            {
                cobroCreado = wompi.crearTransaccionCobroWompiNequi(datosRegistro, referencia, automaticDebit, tokenContrato, payment_source_id, amount_in_cents, prefix, currency);
                return cobroCreado;
            }
        }

        /// <summary>
        /// Page method that reports the outcome of a stored transaction. It loads the transaction
        /// and its detail by referenciaTranC, resolves the client from the detail's identification,
        /// and hands them to the getAnswerPay helper that matches tran_strEstado. A missing
        /// transaction, detail or client, or any state other than the three handled, ends in an
        /// exception instead of a response.
        /// </summary>
        [WebMethod]
        public static eRespPago DatosTarjetasWompiRecurrencias(int cdgimnasio, int BranchID, string referenciaTranC, string referencia, int automaticDebit, string dateInit)
        {
            // The business object is built for the given cdgimnasio and that same code is passed
            // again to each lookup.
            PEL_TransaccionesBll pel_TransaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion pEL_Transaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle pEL_TransaccionDetalle = new PEL_TransaccionDetalle();
            String referenciaMP = referenciaTranC;

            // Uses the SIN_BIT lookup, unlike continuarProcesoRecurrenciaWompiPDN, which uses
            // GetTransactionByReferencia and GetTransactionByReferenciaBIT_EN_TRUE; which rows
            // each returns is decided inside PEL_TransaccionesBll.
            pEL_Transaccion = pel_TransaccionesBll.GetTransactionByReferenciaSIN_BIT(referenciaMP, cdgimnasio);
            Wompi wompi = new Wompi();
            eDatosRegistro eDatosRegistro = new eDatosRegistro();
            eDatosRegistro.cdgimnasio = cdgimnasio;
            eDatosRegistro.idBranch = BranchID;
            // A null transaction stops here before the detail is queried, so the detail lookup
            // never runs for an unknown reference.
            if (pEL_Transaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            else
            {
                // The detail is looked up by the same reference and supplies the identification
                // used to find the client.
                pEL_TransaccionDetalle = pel_TransaccionesBll.GetTransactionDetalleByReferencia(referenciaMP, cdgimnasio);
                if (pEL_TransaccionDetalle == null)
                {
                    throw new Exception("No se encontró la transacción enviada");
                }
                else
                {
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll cli_bll = new ClientesBll(cdgimnasio);
                    // The client is first searched by identification and, only if that returns
                    // null, by GetClienteByIdentificacionStringYGym; the same two-step lookup is
                    // repeated in every client step of the other page method.
                    cliente = cli_bll.GetClienteByIdentificacion(pEL_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                    if (cliente == null)
                    {
                        cliente = cli_bll.GetClienteByIdentificacionStringYGym(pEL_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                    }

                    if (cliente != null)
                    {
                        // States are matched as exact Spanish strings: approved and pending
                        // answers also receive the token recorded on the transaction and the
                        // automaticDebit flag, while the rejected answer receives only the three
                        // records.
                        if (pEL_Transaccion.tran_strEstado == "APROBADA")
                        {
                            return getAnswerPayApprovedWompi(pEL_Transaccion, pEL_TransaccionDetalle, cliente, pEL_Transaccion.tran_strTokenUtilizado, automaticDebit);
                        }
                        else if (pEL_Transaccion.tran_strEstado == "PENDIENTE")
                        {
                            return getAnswerPayPendingWompi(pEL_Transaccion, pEL_TransaccionDetalle, cliente, pEL_Transaccion.tran_strTokenUtilizado, automaticDebit);
                        }
                        else if (pEL_Transaccion.tran_strEstado == "RECHAZADA")
                        {
                            return getAnswerPayRejectedWompi(pEL_Transaccion, pEL_TransaccionDetalle, cliente);
                        }
                        else
                        {
                            // Any other stored state, including null or a differently cased value,
                            // is reported as an error rather than mapped to one of the three
                            // answers.
                            throw new Exception("No se encontro estado de la Transacción");
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontro registro del cliente");
                    }
                }
            }
        }

        /// <summary>
        /// Page method that continues a recurring sign-up from the subscription transaction named
        /// by continuarRec.referenciaTransaccionSubs. For "CARD" it returns redirect_url with
        /// "&amp;refTranWMP=" and the new recurring reference appended; for "NEQUI" it returns only
        /// the phone token id. Failures are raised as exceptions with Spanish messages, and each
        /// database write is a separate call, so nothing in this method undoes writes made before a
        /// later step throws.
        /// </summary>
        [WebMethod]
        public static string continuarProcesoRecurrenciaWompiPDN(DatosContinuarRecurrencia continuarRec, eDatosRegistro datosRegistro, string amount_in_cents, string currency, string customer_email, string redirect_url, string reference, string full_name, string prefix, string tipoIdentificacion, string tokenContrato)
        {
            string Token = "";
            string idFuentePago = "";
            string status = "";
            RespuestaTokenizacionNumeroCelWompi Npago = new RespuestaTokenizacionNumeroCelWompi();
            RespuestaTokenizacionTarjetaWompi tarjeta = new RespuestaTokenizacionTarjetaWompi();
            RespuestaFuenteDePagoTarjeta FPtarjeta = new RespuestaFuenteDePagoTarjeta();
            RespuestaFuenteDePagoNequi FPnequi = new RespuestaFuenteDePagoNequi();
            // This Wompi instance handles tokenization, payment-source creation and the later
            // status query, while crearWompiRecurrencia builds its own instance for the charge.
            Wompi wompi = new Wompi(datosRegistro.cdgimnasio);
            String redireccionWompi = "";
            bool crearWompi = false;
            String resultadoJSON = "";
            EntidadConsultaTransaccionWompi consulta = new EntidadConsultaTransaccionWompi();
            EntidadConsultaTokenCelWompi consultaCel = new EntidadConsultaTokenCelWompi();

            // All lookups and updates in this method go through this one business object, built
            // for datosRegistro.cdgimnasio.
            PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(datosRegistro.cdgimnasio);
            PEL_Transaccion transaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle detalleTransCobro = new PEL_TransaccionDetalle();

            string referTra = continuarRec.referenciaTransaccionSubs;
            // The subscription transaction is required; on the card path its gateway, merchant and
            // card fields are copied into the recurring transaction.
            transaccion = transacciones.GetTransactionByReferencia(referTra, datosRegistro.cdgimnasio);
            if (transaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            // The subscription detail is also required; it supplies amounts, plan, branch and the
            // client identification used for the recurring detail and for every client lookup.
            detalleTransCobro = transacciones.GetTransactionDetalleByReferencia(referTra, datosRegistro.cdgimnasio);
            if (detalleTransCobro == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            if (continuarRec.Tipo == "CARD")
            {
                // Card data from the form is tokenized at Wompi; the returned data.id becomes the
                // key in PEL_Tokens and the tran_strTokenUtilizado of both transactions.
                tarjeta = wompi.tokenizarTarjetaCreditoWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch, continuarRec.txtNumeroTarjetaWompi, continuarRec.txtCodigoSeguridadWompi, continuarRec.ddlMesvencimientoTarjetaWMP, continuarRec.ddlAniovencimientoTarjetaWMP, continuarRec.txtNombreTarjetaWompi);
                Token = tarjeta.data.id;
                //Guardar el token

                if (Token != null && Token != "")
                {
                    // The payment source is built from the contract token, the card token, the
                    // payment type and the customer email; its status is checked next, and its id
                    // is kept for the token row and the charge.
                    FPtarjeta = wompi.crearFuentePagoWompiTarjeta(tokenContrato, datosRegistro.cdgimnasio, datosRegistro.idBranch, Token, continuarRec.Tipo, customer_email);
                    idFuentePago = FPtarjeta.data.status;
                    // Only the status "AVAILABLE" continues; any other status, including empty or
                    // null, ends in the payment-source exception.
                    if (idFuentePago == "AVAILABLE")
                    {
                        PEL_Tokens nuevoToken = new PEL_Tokens();
                        PEL_Tokens tokenDB = new PEL_Tokens();
                        PEL_TokenBll tokenBll = new PEL_TokenBll();
                        // A token id already present in PEL_Tokens stops the whole flow before any
                        // transaction is changed, so each card token is stored once.
                        tokenDB = tokenBll.GetTokenByIdToken(Token);
                        if (tokenDB == null)
                        {
                            nuevoToken.cdgimnasio = datosRegistro.cdgimnasio;
                            // The card brand comes from the tokenization reply, not from the
                            // payment source.
                            nuevoToken.tk_Franquicia = tarjeta.data.brand;
                            nuevoToken.tk_Identificacion = datosRegistro.identifiClient;
                            nuevoToken.tk_NombreBanco = "";
                            // Convert.ToInt32 turns a null instalment value into 0 and throws
                            // FormatException on non-numeric text.
                            nuevoToken.tk_NumeroCuotas = Convert.ToInt32(continuarRec.ddlNCuotasWMP);
                            nuevoToken.tk_TokenId = Token;
                            nuevoToken.tk_UltimosCuatro = "";
                            // The token is stored inactive. It is switched on through
                            // GetTokenByIdTokenINACTIVO and updateTokenEstado only on the
                            // zero-value, APPROVED and PENDING paths, so a declined, voided or
                            // failed charge leaves it inactive.
                            nuevoToken.tk_Activa = false;
                            // Stores the Wompi payment-source id, the same value later passed to
                            // crearWompiRecurrencia as payment_source_id.
                            nuevoToken.ID_FUENTE_DE_PAGO_WOMPI = FPtarjeta.data.id.ToString();
                            nuevoToken.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;
                            // A successful insert is followed by a log entry. A failed insert
                            // throws before either transaction is touched.
                            if (tokenBll.InsertToken(nuevoToken))
                            {
                                LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                                LogMovimientoDebitoAutomaticoBll logdll = new LogMovimientoDebitoAutomaticoBll();
                                log.cdgimnasio = datosRegistro.cdgimnasio;
                                log.IdentificacionCliente = datosRegistro.identifiClient;
                                log.FechaCreacion = DateTime.Now;
                                log.UsuarioCreacion = full_name;
                                // The log row records the client identification, the current local
                                // time, full_name as creator and the token id in its description.
                                log.Descripcion = "Tokenizacion Wompi: " + Token;
                                logdll.Insert(log);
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

                        // The subscription transaction is closed as approved and used, with
                        // CodigoPasarela "06" and tran_intTransactionId 1. These values and the
                        // emptied reason code are then copied into the recurring transaction
                        // below.
                        transaccion.tran_strEstado = "APROBADA";
                        transaccion.tran_strReasonText = "Aprobada";
                        transaccion.tran_strReasonCode = "";
                        // The subscription row now records the new card token; from here on, a
                        // later failure leaves it approved with this token even if the recurring
                        // charge never settles.
                        transaccion.tran_strTokenUtilizado = Token;
                        transaccion.tran_LlaveMD5 = "";
                        transaccion.CodigoPasarela = "06";
                        transaccion.tran_intTransactionId = 1;
                        // The rejection branches later reload this row with
                        // GetTransactionByReferenciaBIT_EN_TRUE after it has been marked used
                        // here.
                        transaccion.tran_bitUsada = true;
                        if (transacciones.updateTransaction(transaccion))
                        {
                            // The recurring reference is the local time as twelve digits in
                            // yyMMddHHmmss form, followed directly by cdgimnasio and
                            // identifiClient with no separators. For example, code 7 and
                            // identification "1234" give the twelve time digits followed by
                            // "71234".
                            string referencia1 = (DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio + datosRegistro.identifiClient).ToString();

                            // The recurring row starts PENDIENTE and unused, and copies gateway,
                            // merchant, card, quote and session fields from the subscription
                            // transaction.
                            PEL_Transaccion transactionRecuring = new PEL_Transaccion();
                            PEL_TransaccionDetalle detalleTransaccion = new PEL_TransaccionDetalle();

                            transactionRecuring.tran_strReferencia = referencia1;
                            transactionRecuring.tran_strTipoPago = "RECURRENTE";
                            // Both the date and the reference come from DateTime.Now, read
                            // separately a few statements apart.
                            transactionRecuring.tran_dtmFecha = DateTime.Now;
                            transactionRecuring.tran_strTokenUtilizado = Token;
                            transactionRecuring.ReferenceCollcet = "";
                            transactionRecuring.AccountID = transaccion.AccountID;
                            // Thirty '1' characters, the same value given to the recurring detail
                            // below.
                            transactionRecuring.bits_replica = "111111111111111111111111111111";
                            transactionRecuring.cdgimnasio = transaccion.cdgimnasio;
                            transactionRecuring.CodigoPasarela = transaccion.CodigoPasarela;
                            transactionRecuring.cokie = transaccion.cokie;
                            transactionRecuring.LastDigits = transaccion.LastDigits;
                            transactionRecuring.MerchantID = transaccion.MerchantID;
                            transactionRecuring.MonthExpirate = transaccion.MonthExpirate;
                            transactionRecuring.PaymentMethodID = transaccion.PaymentMethodID;
                            transactionRecuring.Quote = transaccion.Quote;
                            // This overwrites the empty value set a few lines above, so the
                            // subscription's ReferenceCollcet is what gets stored.
                            transactionRecuring.ReferenceCollcet = transaccion.ReferenceCollcet;
                            transactionRecuring.sessionID = transaccion.sessionID;
                            // Unlike the subscription row just marked used, the recurring row
                            // starts with tran_bitUsada false.
                            transactionRecuring.tran_bitUsada = false;
                            transactionRecuring.tran_Identificador = transaccion.tran_Identificador;
                            transactionRecuring.tran_intTransactionId = transaccion.tran_intTransactionId;
                            transactionRecuring.tran_LlaveMD5 = "";
                            transactionRecuring.tran_LlaveTransaccional = transaccion.tran_LlaveTransaccional;
                            transactionRecuring.tran_modificado = 1;
                            transactionRecuring.tran_PaymentGatewayId = transaccion.tran_PaymentGatewayId;
                            transactionRecuring.tran_strAutorizacion_CUS = "";
                            // The franchise code holds the payment type until a result replaces
                            // it: with "" on the zero-value path, or with the card brand on the
                            // Wompi paths.
                            transactionRecuring.tran_strCodigoFranquicia = continuarRec.Tipo;
                            transactionRecuring.tran_strEstado = "PENDIENTE";
                            transactionRecuring.tran_strMedioPago = "TC";
                            transactionRecuring.tran_strNombreBanco = "";
                            transactionRecuring.tran_strReasonCode = transaccion.tran_strReasonCode;
                            transactionRecuring.tran_strReasonText = transaccion.tran_strReasonText;
                            transactionRecuring.tran_strTipoMoneda = "";
                            transactionRecuring.YearExpirate = transaccion.YearExpirate;
                            transactionRecuring.strTransactionId = transaccion.strTransactionId;

                            // The detail copies amounts, plan, branch, codes and identifications
                            // from the subscription detail under the new reference. Only the
                            // purchase type changes, and det_modificado and bits_replica are set
                            // the same way as on the transaction.
                            detalleTransaccion.FK_strReferencia = referencia1;
                            detalleTransaccion.bits_replica = "111111111111111111111111111111";
                            detalleTransaccion.cdgimnasio = detalleTransCobro.cdgimnasio;
                            detalleTransaccion.det_dcmCommissionValueDA_CI = detalleTransCobro.det_dcmCommissionValueDA_CI;
                            detalleTransaccion.det_dcmCommissionValueDA_SI = detalleTransCobro.det_dcmCommissionValueDA_SI;
                            detalleTransaccion.det_dcmValorAdi_CI = detalleTransCobro.det_dcmValorAdi_CI;
                            detalleTransaccion.det_dcmValorAdi_SI = detalleTransCobro.det_dcmValorAdi_SI;
                            detalleTransaccion.det_dcmValorAdmin_CI = detalleTransCobro.det_dcmValorAdmin_CI;
                            detalleTransaccion.det_dcmValorAdmin_SI = detalleTransCobro.det_dcmValorAdmin_SI;
                            detalleTransaccion.det_dcmValor_CI = detalleTransCobro.det_dcmValor_CI;
                            detalleTransaccion.det_dcmValor_SI = detalleTransCobro.det_dcmValor_SI;
                            detalleTransaccion.det_dtmFechaInicio = detalleTransCobro.det_dtmFechaInicio;
                            detalleTransaccion.det_intAdminCashingId = detalleTransCobro.det_intAdminCashingId;
                            detalleTransaccion.det_intIdPlan = detalleTransCobro.det_intIdPlan;
                            detalleTransaccion.det_intIdSucursal = detalleTransCobro.det_intIdSucursal;
                            detalleTransaccion.det_modificado = 1;
                            detalleTransaccion.det_strCodigoConvenio = detalleTransCobro.det_strCodigoConvenio;
                            detalleTransaccion.det_strCodigoPromoActividad = detalleTransCobro.det_strCodigoPromoActividad;
                            detalleTransaccion.det_strCodigoReferido = detalleTransCobro.det_strCodigoReferido;
                            detalleTransaccion.det_strCorreoMembresia = detalleTransCobro.det_strCorreoMembresia;
                            detalleTransaccion.det_strIdentificacion = detalleTransCobro.det_strIdentificacion;
                            detalleTransaccion.det_strIdentificacionMemb = detalleTransCobro.det_strIdentificacionMemb;
                            detalleTransaccion.det_strNombrePlan = detalleTransCobro.det_strNombrePlan;
                            detalleTransaccion.det_strNombreSucursal = detalleTransCobro.det_strNombreSucursal;
                            detalleTransaccion.det_strTipoCompra = "PROCESO DE REGISTRO";

                            // Header and detail are inserted in one call. On failure the
                            // subscription row stays approved and the stored token stays inactive,
                            // and the call throws.
                            if (transacciones.InsertTransaction(transactionRecuring, detalleTransaccion))
                            {

                                // All four value fields equal to zero means there is nothing to
                                // charge, so the recurring transaction is approved without calling
                                // Wompi; the admin and commission fields are not part of this
                                // check. Any non-zero value, even in an additional-value field
                                // alone, takes the charge path, which bills det_dcmValor_CI only.
                                if (detalleTransaccion.det_dcmValor_CI == 0 && detalleTransaccion.det_dcmValor_SI == 0 && detalleTransaccion.det_dcmValorAdi_CI == 0 && detalleTransaccion.det_dcmValorAdi_SI == 0)
                                {
                                    PEL_Tokens nuevoTokenI = new PEL_Tokens();
                                    // Re-reads the token stored above through its inactive lookup
                                    // and activates it. A null result skips activation and the
                                    // flow carries on.
                                    nuevoTokenI = tokenBll.GetTokenByIdTokenINACTIVO(nuevoToken);
                                    if (nuevoTokenI != null)
                                    {
                                        tokenBll.updateTokenEstado(nuevoTokenI);
                                    }
                                    int valor1 = 0;
                                    // saveAutomaticDebitWompi must return a positive id, which
                                    // updateAutomaticDebit then ties to the recurring detail. Zero
                                    // or a negative value throws after the recurring transaction
                                    // has already been inserted.
                                    valor1 = saveAutomaticDebitWompi(referencia1, datosRegistro.cdgimnasio, Token);
                                    if (valor1 > 0)
                                    {
                                        updateAutomaticDebit(detalleTransaccion, valor1);
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                    }
                                    // Approved without a gateway reply, so reason code, currency,
                                    // franchise and CUS fields are cleared.
                                    transactionRecuring.tran_strEstado = "APROBADA";
                                    transactionRecuring.tran_strReasonCode = "";
                                    transactionRecuring.tran_strReasonText = "Aprobada";
                                    transactionRecuring.tran_strTipoMoneda = "";
                                    transactionRecuring.tran_strCodigoFranquicia = "";
                                    transactionRecuring.tran_strAutorizacion_CUS = "";
                                    // Only a successful update of the recurring row leads to
                                    // invoicing; a failed update throws with the automatic debit
                                    // already saved.
                                    if (transacciones.updateTransaction(transactionRecuring))
                                    {
                                        // The invoice is generated for the recurring reference,
                                        // but its number is then looked up by the subscription
                                        // reference. A null lookup only skips the promotional-code
                                        // step.
                                        if (generateInvoice(referencia1, datosRegistro.cdgimnasio))
                                        {
                                            gim_detalle_factura factura = new gim_detalle_factura();
                                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();
                                            factura = facturaBll.GetNumeroFactbyComprobante(transaccion.tran_strReferencia);
                                            if (factura != null)
                                            {
                                                // Promotional codes are handled with the
                                                // subscription detail and the invoice number found
                                                // above.
                                                managmentPromotionalCodes(detalleTransCobro, factura.det_factura);
                                            }
                                            gim_clientes cliente = new gim_clientes();
                                            ClientesBll cli_bll = new ClientesBll(datosRegistro.cdgimnasio);
                                            // The client is resolved with the same two-step lookup
                                            // used by DatosTarjetasWompiRecurrencias.
                                            cliente = cli_bll.GetClienteByIdentificacion(detalleTransCobro.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            if (cliente == null)
                                            {
                                                cliente = cli_bll.GetClienteByIdentificacionStringYGym(detalleTransCobro.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            }
                                            // The client is marked active, and the redirect URL is
                                            // returned only if UpdateCliente reports success;
                                            // otherwise the call throws after invoicing.
                                            cliente.cli_estado = true;
                                            if (cli_bll.UpdateCliente(cliente))
                                            {
                                                // The reference is appended with "&refTranWMP=", so
                                                // it joins whatever query string redirect_url
                                                // already carries; the value is concatenated as is,
                                                // without URL encoding.
                                                redireccionWompi = redirect_url + "&refTranWMP=" + referencia1;
                                                return redireccionWompi;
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
                                    // Charges det_dcmValor_CI in cents: the value is multiplied by
                                    // 100, rounded half away from zero and formatted with no
                                    // decimals, so 59900.25 becomes "5990025". The automaticDebit
                                    // argument is fixed at 2, and the payment-source id comes from
                                    // the source created above.
                                    crearWompi = crearWompiRecurrencia(datosRegistro, referencia1, 2,tokenContrato, Token, FPtarjeta.data.id, Math.Round(detalleTransaccion.det_dcmValor_CI * 100, MidpointRounding.AwayFromZero).ToString("0"), prefix, currency, continuarRec.ddlNCuotasWMP,continuarRec.Tipo);
                                    // Blocks the request thread for 5000 ms before the status is
                                    // queried. A charge Wompi has not settled by then reports
                                    // PENDING and takes that branch.
                                    Thread.Sleep(5000);
                                    if (crearWompi)
                                    {
                                        // Looks up the charge by the recurring reference and reads
                                        // only the first element of data; every branch below keys
                                        // on its status string.
                                        resultadoJSON = wompi.consultaTransaccionReferencia(referencia1, datosRegistro);
                                        consulta = JsonConvert.DeserializeObject<EntidadConsultaTransaccionWompi>(resultadoJSON);
                                        // Approved charge: the same steps as the zero-value path,
                                        // but the Wompi transaction id goes into reason code and
                                        // CUS, its status into reason text, and the card brand
                                        // into currency and franchise.
                                        if (consulta.data[0].status == "APPROVED")
                                        {
                                            PEL_Tokens nuevoTokenI = new PEL_Tokens();
                                            nuevoTokenI = tokenBll.GetTokenByIdTokenINACTIVO(nuevoToken);
                                            if (nuevoTokenI != null)
                                            {
                                                tokenBll.updateTokenEstado(nuevoTokenI);
                                            }
                                            int valor1 = 0;
                                            // The automatic debit is saved only here and on the
                                            // zero-value path; the PENDING branch does not save
                                            // it.
                                            valor1 = saveAutomaticDebitWompi(referencia1, datosRegistro.cdgimnasio, Token);
                                            if (valor1 > 0)
                                            {
                                                updateAutomaticDebit(detalleTransaccion, valor1);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                            }
                                            transactionRecuring.tran_strEstado = "APROBADA";
                                            transactionRecuring.tran_strReasonCode = consulta.data[0].id;
                                            transactionRecuring.tran_strReasonText = consulta.data[0].status;
                                            // tran_strTipoMoneda gets the brand, or "" when it is
                                            // null, while tran_strCodigoFranquicia on the next
                                            // line takes the brand as is, null included.
                                            transactionRecuring.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand==null?"": consulta.data[0].payment_method.extra.brand;
                                            transactionRecuring.tran_strCodigoFranquicia = consulta.data[0].payment_method.extra.brand;
                                            transactionRecuring.tran_strAutorizacion_CUS = consulta.data[0].id;
                                            // The update writes the in-memory transactionRecuring,
                                            // which still holds the values it was inserted with
                                            // apart from the fields set just above.
                                            if (transacciones.updateTransaction(transactionRecuring))
                                            {
                                                // As on the zero-value path, the invoice is
                                                // generated for referencia1 while its number is read
                                                // back by the subscription reference.
                                                if (generateInvoice(referencia1, datosRegistro.cdgimnasio))
                                                {
                                                    gim_detalle_factura factura = new gim_detalle_factura();
                                                    DetalleFacturaBll facturaBll = new DetalleFacturaBll();
                                                    factura = facturaBll.GetNumeroFactbyComprobante(transaccion.tran_strReferencia);
                                                    if (factura != null)
                                                    {
                                                        managmentPromotionalCodes(detalleTransCobro, factura.det_factura);
                                                    }
                                                    gim_clientes cliente = new gim_clientes();
                                                    ClientesBll cli_bll = new ClientesBll(datosRegistro.cdgimnasio);
                                                    cliente = cli_bll.GetClienteByIdentificacion(detalleTransCobro.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    if (cliente == null)
                                                    {
                                                        cliente = cli_bll.GetClienteByIdentificacionStringYGym(detalleTransCobro.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    }
                                                    cliente.cli_estado = true;
                                                    // Only a successful client update returns the
                                                    // redirect with the recurring reference.
                                                    if (cli_bll.UpdateCliente(cliente))
                                                    {
                                                        redireccionWompi = redirect_url + "&refTranWMP=" + referencia1;
                                                        return redireccionWompi;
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
                                        else if (consulta.data[0].status == "PENDING")
                                        {
                                            PEL_Tokens nuevoTokenI = new PEL_Tokens();
                                            nuevoTokenI = tokenBll.GetTokenByIdTokenINACTIVO(nuevoToken);
                                            if (nuevoTokenI != null)
                                            {
                                                tokenBll.updateTokenEstado(nuevoTokenI);
                                            }
                                            transactionRecuring.tran_strEstado = "PENDIENTE";
                                            transactionRecuring.tran_strReasonCode = consulta.data[0].id;
                                            transactionRecuring.tran_strReasonText = consulta.data[0].status;
                                            transactionRecuring.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand == null ? "" : consulta.data[0].payment_method.extra.brand;
                                            transactionRecuring.tran_strCodigoFranquicia = consulta.data[0].payment_method.extra.brand;
                                            transactionRecuring.tran_strAutorizacion_CUS = consulta.data[0].id;
                                            // The client is only activated after the recurring row
                                            // update succeeds; a failed update throws with the
                                            // token already active.
                                            if (transacciones.updateTransaction(transactionRecuring))
                                            {
                                                gim_clientes cliente = new gim_clientes();
                                                ClientesBll cli_bll = new ClientesBll(datosRegistro.cdgimnasio);
                                                cliente = cli_bll.GetClienteByIdentificacion(detalleTransCobro.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                if (cliente == null)
                                                {
                                                    cliente = cli_bll.GetClienteByIdentificacionStringYGym(detalleTransCobro.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                }
                                                cliente.cli_estado = true;
                                                // The same redirect as the approved path is
                                                // returned, so the caller has to read the stored
                                                // state to tell a pending charge from an approved
                                                // one.
                                                if (cli_bll.UpdateCliente(cliente))
                                                {
                                                    redireccionWompi = redirect_url + "&refTranWMP=" + referencia1;
                                                    return redireccionWompi;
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
                                        else if (consulta.data[0].status == "DECLINED")
                                        {
                                            PEL_Transaccion transactionRecuringTran = new PEL_Transaccion();
                                            // The subscription row is fetched again rather than
                                            // reusing transaccion, and the APROBADA state written
                                            // earlier is overwritten here.
                                            transactionRecuringTran = transacciones.GetTransactionByReferenciaBIT_EN_TRUE(transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                            if (transactionRecuringTran != null)
                                            {
                                                transactionRecuringTran.tran_strEstado = "RECHAZADA";
                                                transactionRecuringTran.tran_strReasonText = "Rechazada " + consulta.data[0].status_message;
                                                transactionRecuringTran.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand == null ? "" : consulta.data[0].payment_method.extra.brand;
                                                // The card token recorded earlier stays on the row;
                                                // only state, reason text, currency and the used
                                                // flag change.
                                                transactionRecuringTran.tran_bitUsada = true;

                                                if (transacciones.updateTransaction(transactionRecuringTran))
                                                {
                                                    PEL_Transaccion transactionRecuring2= new PEL_Transaccion();
                                                    // The recurring row is re-read by referencia1 before
                                                    // it is set RECHAZADA, instead of updating the
                                                    // transactionRecuring object built above.
                                                    transactionRecuring2 = transacciones.GetTransactionByReferencia(referencia1, datosRegistro.cdgimnasio);
                                                    if (transactionRecuring2 != null)
                                                    {
                                                        transactionRecuring2.tran_strEstado = "RECHAZADA";
                                                        transactionRecuring2.tran_strReasonText = "Rechazada " + consulta.data[0].status_message;
                                                        transactionRecuring2.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand == null ? "" : consulta.data[0].payment_method.extra.brand;
                                                        transactionRecuring2.tran_strCodigoFranquicia = consulta.data[0].payment_method.extra.brand;
                                                        // If this second update fails, the subscription row
                                                        // has already been set RECHAZADA and stays that way
                                                        // when the exception is thrown.
                                                        if (transacciones.updateTransaction(transactionRecuring2))
                                                        {
                                                            redireccionWompi = redirect_url + "&refTranWMP=" + referencia1;
                                                            return redireccionWompi;
                                                        }
                                                        else
                                                        {
                                                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("No se encontro la Transacción");
                                                    }
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("No se encontro la Transacción");
                                            }
                                            
                                        }
                                        else if (consulta.data[0].status == "VOIDED")
                                        {
                                            PEL_Transaccion transactionRecuringTran = new PEL_Transaccion();
                                            transactionRecuringTran = transacciones.GetTransactionByReferenciaBIT_EN_TRUE(transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                            if (transactionRecuringTran != null)
                                            {
                                                transactionRecuringTran.tran_strEstado = "RECHAZADA";
                                                transactionRecuringTran.tran_strReasonText = "VOIDED " + consulta.data[0].status_message;
                                                transactionRecuringTran.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand == null ? "" : consulta.data[0].payment_method.extra.brand;
                                                transactionRecuringTran.tran_bitUsada = true;

                                                if (transacciones.updateTransaction(transactionRecuringTran))
                                                {
                                                    PEL_Transaccion transactionRecuring5 = new PEL_Transaccion();
                                                    transactionRecuring5 = transacciones.GetTransactionByReferencia(referencia1, datosRegistro.cdgimnasio);
                                                    if (transactionRecuring5 != null)
                                                    {
                                                        // The recurring row receives the brand as franchise
                                                        // code, while the subscription row above only
                                                        // receives it as currency.
                                                        transactionRecuring5.tran_strEstado = "RECHAZADA";
                                                        transactionRecuring5.tran_strReasonText = "Rechazada " + consulta.data[0].status_message;
                                                        transactionRecuring5.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand == null ? "" : consulta.data[0].payment_method.extra.brand;
                                                        transactionRecuring5.tran_strCodigoFranquicia = consulta.data[0].payment_method.extra.brand;
                                                        if (transacciones.updateTransaction(transactionRecuring5))
                                                        {
                                                            redireccionWompi = redirect_url + "&refTranWMP=" + referencia1;
                                                            return redireccionWompi;
                                                        }
                                                        else
                                                        {
                                                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("No se encontro la Transacción");
                                                    }
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("No se encontro la Transacción");
                                            }

                                        }
                                        else
                                        {
                                            PEL_Transaccion transactionRecuring2 = new PEL_Transaccion();
                                            transactionRecuring2 = transacciones.GetTransactionByReferenciaBIT_EN_TRUE(transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                            if (transactionRecuring2 != null)
                                            {
                                                transactionRecuring2.tran_strEstado = "RECHAZADA";
                                                // The full resultadoJSON string is stored, so the
                                                // length of this field grows with the Wompi reply.
                                                transactionRecuring2.tran_strReasonText = "ERROR: " + resultadoJSON;
                                                transactionRecuring2.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand == null ? "" : consulta.data[0].payment_method.extra.brand;
                                                transactionRecuring2.tran_bitUsada = true;

                                                if (transacciones.updateTransaction(transactionRecuring2))
                                                {
                                                    PEL_Transaccion transactionRecuring3 = new PEL_Transaccion();
                                                    transactionRecuring3 = transacciones.GetTransactionByReferencia(referencia1, datosRegistro.cdgimnasio);
                                                    if (transactionRecuring3 != null)
                                                    {
                                                        transactionRecuring3.tran_strEstado = "RECHAZADA";
                                                        transactionRecuring3.tran_strReasonText = "Rechazada " + consulta.data[0].status_message;
                                                        transactionRecuring3.tran_strTipoMoneda = consulta.data[0].payment_method.extra.brand == null ? "" : consulta.data[0].payment_method.extra.brand;
                                                        transactionRecuring3.tran_strCodigoFranquicia = consulta.data[0].payment_method.extra.brand;
                                                        // As in the other rejection branches, a rejected
                                                        // charge still ends in the redirect URL once both
                                                        // rows are updated.
                                                        if (transacciones.updateTransaction(transactionRecuring3))
                                                        {
                                                            redireccionWompi = redirect_url + "&refTranWMP=" + referencia1;
                                                            return redireccionWompi;
                                                        }
                                                        else
                                                        {
                                                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("No se encontro la Transacción");
                                                    }
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("No se encontro la Transacción");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // crearWompiRecurrencia returned false, so no status query
                                        // is made; when this throws, the recurring row stays
                                        // PENDIENTE and the subscription row stays approved.
                                        throw new Exception("No hubo respuesta al crear la Transacción de cobro en la API de Wompi");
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
                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                        }
                    }
                    else
                    {
                        if (idFuentePago == "" || idFuentePago == null)
                        {
                            throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                        }
                        else
                        {
                            throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                        }
                    }
                }
                else
                {
                    // Reached when tarjeta.data.id is null or empty; the payment source, token row
                    // and transactions have not been touched yet.
                    throw new Exception("No se pudo Tokenizar la tarjeta de Crédito del cliente");
                }
            }
            
            // Reached only when Tipo is not "CARD", because every card path returns or throws.
            // Nequi tokenizes the phone number and returns the token id instead of a redirect URL;
            // no payment source, token row or transaction is created here.
            if (continuarRec.Tipo == "NEQUI")
            {
                Npago = wompi.tokenizarNumeroCelularWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch, continuarRec.txtCuentaNequi);
                Token = Npago.data.id;

                if(Npago != null)
                {
                    return Token;
                }
                else
                {
                    throw new Exception("No se pudo Tokenizar el número de Ceulular del cliente");
                }
            }
            else
            {
                // Any Tipo other than "CARD" or "NEQUI", including null, ends here once the
                // subscription transaction and detail have been found.
                throw new Exception("Solo hay pagos recurrentes con Wompi usando Trajetas de Crédito o NEQUI");
            }

        }
    }
}
