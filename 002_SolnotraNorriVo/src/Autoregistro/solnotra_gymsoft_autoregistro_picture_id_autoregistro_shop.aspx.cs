/*
 * Completes a recurring-payment enrollment with the Wompi API from a static page method. It loads
 * the parent subscription transaction and its detail by reference, tokenizes a card or a Nequi
 * phone, creates a payment source, stores the token and approves the parent. It then inserts a new
 * RECURRENTE transaction that copies the parent's amounts. Zero amounts are approved locally;
 * otherwise a charge is created, awaited and read back by reference. Approval or a pending charge
 * activates the client, a rejection marks both rows RECHAZADA, and each returns the redirect URL.
 * Failed steps raise an Exception with a Spanish message, and earlier writes stay in place.
 */
using MSCaptcha;
using Suprema.UFMatcher;
using System;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.PaymentGateway_.MercadoPago;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay;
using System.Net.Http;
using System.Net.Mail;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using Microsoft.Reporting.WebForms;
using System.Web.Configuration;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region METODOS

        /// <summary>
        /// Exposed as an ASP.NET page method. continuarRec carries the payment type ('CARD' or
        /// 'NEQUI'), the card or phone fields, the installment choice and the parent subscription
        /// reference. datosRegistro supplies the gym code, branch and client identification.
        /// tokenContrato is passed to payment-source creation and to recurrence creation. The
        /// normal result is redirect_url followed by '&amp;refTranWMP=' and the recurring
        /// reference, so redirect_url should already hold a query string for the ampersand to form
        /// a valid parameter. Errors reach the caller as exceptions, not as a returned value.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string continuarProcesoRecurrenciaWompi(DatosContinuarRecurrencia continuarRec, eDatosRegistro datosRegistro, string amount_in_cents, string currency, string customer_email, string redirect_url, string reference, string full_name, string prefix, string tipoIdentificacion, string tokenContrato) {

            // VARIABLES PARA EL PROCESO DE TOKENIZACIÓN
            #region VARIABLES

            var idTokenizarNumeroCel = "";
            // Receives the status string from the payment-source call. In both branches only the
            // exact value 'AVAILABLE' lets the flow go on to storing the token.
            var dataStatusTokenizarFuentePago = "";

            // These instances are placeholders. Each is replaced by the object that a tokenization
            // or payment-source call returns, and every field read later comes from those returned
            // objects.
            RespuestaTokenizacionNumeroCelWompi respuestaTokenizacionCel = new RespuestaTokenizacionNumeroCelWompi();
            RespuestaTokenizacionTarjetaWompi respuestaTokenizacionTarjeta = new RespuestaTokenizacionTarjetaWompi();
            RespuestaFuenteDePagoTarjeta respuestaFuenteDePagoTarjeta = new RespuestaFuenteDePagoTarjeta();
            RespuestaFuenteDePagoNequi respuestaFuenteDePagoNequi = new RespuestaFuenteDePagoNequi();

            // A single gateway client, built for this gym code, serves the tokenization,
            // token-status, payment-source and transaction-query calls below.
            var objWompi = new Wompi(datosRegistro.cdgimnasio);
            // Reused for two things. In the Nequi path it first holds the raw JSON for the token
            // status. In every branch that succeeds or rejects, it then holds the redirect URL
            // that is returned.
            var response_ = "";

            //CREAR TRANSACCIÓN DE RECURRENCIA
            var enTransaccion = false;
            // Holds the raw JSON reply from the query by reference. Its deserialized form decides
            // which outcome branch runs, and in the card fallback branch the raw text itself is
            // written into the parent's reason text.
            var respuesta = "";
            // Populated from respuesta. Only its first data element is examined anywhere below.
            EntidadConsultaTransaccionWompi deserialFinCreacion = new EntidadConsultaTransaccionWompi();
            // Used only in the Nequi path, to read whether the customer has approved the phone
            // token.
            EntidadConsultaTokenCelWompi deserialConsultaToken = new EntidadConsultaTokenCelWompi();

            // Bound to this gym's code. The same instance serves the parent lookups, the parent
            // approval, the insert of the recurring row and every later status update.
            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(datosRegistro.cdgimnasio);
            PEL_Transaccion pel_transaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle pel_transaccionDetalle = new PEL_TransaccionDetalle();


            #endregion


            //BUSCAR LA TRANSACCIÓN PADRE QUE SE CREO ANTES DE CREAR LA FUENTE DE PAGO
            #region BUSCAR TRANSACCIÓN PADRE
            var referenciaTransaccionSubscri = continuarRec.referenciaTransaccionSubs;
            // Looks up, by the reference sent from the page, the subscription transaction created
            // before this call. Its fields are copied later onto the recurring transaction, and
            // its reference is reused for the invoice lookup and for the rejection updates.
            pel_transaccion = transaccionesBll.GetTransactionByReferencia(referenciaTransaccionSubscri, datosRegistro.cdgimnasio);

            // This check runs before any gateway call. A wrong or stale reference therefore fails
            // without tokenizing anything or writing to the database.
            if (pel_transaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // Loads the detail for the same reference. Its amounts decide whether the zero-amount
            // shortcut applies, and its det_dcmValor_CI becomes the amount in cents sent with the
            // charge.
            pel_transaccionDetalle = transaccionesBll.GetTransactionDetalleByReferencia(referenciaTransaccionSubscri, datosRegistro.cdgimnasio);

            // Uses the same message as a missing header, so the message alone does not show which
            // of the two lookups failed.
            if (pel_transaccionDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            #endregion



            #region CONTINUAR SI ES TARJETA
            // The comparison is exact and case-sensitive. 'card' or 'Card' does not match here,
            // fails the NEQUI test too and reaches the final exception. The parent lookups above
            // have already run by then.
            if (continuarRec.Tipo == "CARD")
            {
                //CREAR EL TOKEN DE LA TRAJETA del CLIENTE
                #region TOKENIZAR TRAJETA
                respuestaTokenizacionTarjeta = objWompi.tokenizarTarjetaCreditoWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch, continuarRec.txtNumeroTarjetaWompi, continuarRec.txtCodigoSeguridadWompi, continuarRec.ddlMesvencimientoTarjetaWMP, continuarRec.ddlAniovencimientoTarjetaWMP, continuarRec.txtNombreTarjetaWompi);
                // The card token id is kept in idTokenizarNumeroCel, the same variable the Nequi
                // branch uses for the phone token. Token storage, the recurring row and
                // automatic-debit setup therefore treat both kinds of token alike.
                idTokenizarNumeroCel = respuestaTokenizacionTarjeta.data.id;

                //POSTERIORMENTE EL TOKEN DE LA TARJETA DEBE SER SUMINISTRADO EN ESTE ENDPOINT PARA CREAR SU FUENTE DE PAGO
                if (idTokenizarNumeroCel != null && idTokenizarNumeroCel != "")
                {
                    // Creating the payment source needs tokenContrato together with the new card
                    // token. The id this call returns is stored with the token row and later
                    // passed to crearWompiRecurrencia as the payment source for the charge.
                    respuestaFuenteDePagoTarjeta = objWompi.crearFuentePagoWompiTarjeta(tokenContrato, datosRegistro.cdgimnasio, datosRegistro.idBranch, idTokenizarNumeroCel, continuarRec.Tipo, customer_email);
                    dataStatusTokenizarFuentePago = respuestaFuenteDePagoTarjeta.data.status;
                    // Only 'AVAILABLE' continues. An empty or null status and any other status
                    // both throw the same message at the end of this block, so that message cannot
                    // tell them apart.
                    if (dataStatusTokenizarFuentePago == "AVAILABLE")
                    {
                        //INSERTAR EL TOKEN CON EL ID DE LA FUENTE DE PAGO
                        #region INSERTAR TOKEN
                        PEL_Tokens pel_tokens = new PEL_Tokens();
                        PEL_Tokens pelTokenSearch = new PEL_Tokens();
                        PEL_TokenBll pelTokenBll = new PEL_TokenBll();

                        // Checks the token table for this id before inserting. A row already
                        // present stops the flow with an exception, so this method never writes a
                        // second row for the same token id.
                        pelTokenSearch = pelTokenBll.GetTokenByIdToken(idTokenizarNumeroCel);

                        if (pelTokenSearch == null)
                        {
                            pel_tokens.cdgimnasio = datosRegistro.cdgimnasio;
                            // The franchise comes from the brand field of the card tokenization
                            // response. The Nequi branch stores a literal instead.
                            pel_tokens.tk_Franquicia = respuestaTokenizacionTarjeta.data.brand;
                            pel_tokens.tk_Identificacion = datosRegistro.identifiClient;
                            pel_tokens.tk_NombreBanco = "";
                            // The installment count comes from the page's text value.
                            // Convert.ToInt32 returns 0 for null and throws FormatException for
                            // non-numeric text. For example, '3' is stored as 3.
                            pel_tokens.tk_NumeroCuotas = Convert.ToInt32(continuarRec.ddlNCuotasWMP);
                            pel_tokens.tk_TokenId = idTokenizarNumeroCel;
                            pel_tokens.tk_UltimosCuatro = "";
                            // The row starts inactive. It is handed to updateTokenEstado only
                            // after a zero-amount approval, an approved charge or a pending
                            // charge. A declined, voided or failed charge never reaches that call,
                            // so the row stays as inserted.
                            pel_tokens.tk_Activa = false;
                            // The payment-source id is turned into text with ToString() so it can
                            // be stored in the string column whatever its type in the response.
                            pel_tokens.ID_FUENTE_DE_PAGO_WOMPI = respuestaFuenteDePagoTarjeta.data.id.ToString();
                            pel_tokens.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;

                            // The movement log is written only after the token insert reports
                            // success. The result of the log Insert is not checked, so a failed
                            // log write does not stop the enrollment.
                            if (pelTokenBll.InsertToken(pel_tokens))
                            {
                                LogMovimientoDebitoAutomatico logMovimientoDebitoAutomatico = new LogMovimientoDebitoAutomatico();
                                LogMovimientoDebitoAutomaticoBll logMovimientoDebitoAutomaticoBll = new LogMovimientoDebitoAutomaticoBll();
                                logMovimientoDebitoAutomatico.cdgimnasio = datosRegistro.cdgimnasio;
                                logMovimientoDebitoAutomatico.IdentificacionCliente = datosRegistro.identifiClient;
                                logMovimientoDebitoAutomatico.FechaCreacion = DateTime.Now;
                                // The creating user on the log row is the customer's full name as
                                // sent from the page, not a logged-in user.
                                logMovimientoDebitoAutomatico.UsuarioCreacion = full_name;
                                logMovimientoDebitoAutomatico.Descripcion = "Tokenizacion Wompi: " + idTokenizarNumeroCel;
                                logMovimientoDebitoAutomaticoBll.Insert(logMovimientoDebitoAutomatico);
                            }
                            else
                            {
                                throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                            }
                        }
                        else
                        {
                            // Reached when the token id is already stored. No gateway charge or
                            // transaction change has happened at this point, but the payment
                            // source created above still exists at the gateway.
                            throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                        }

                        #endregion

                        // The parent subscription row is marked approved and used before any
                        // charge is attempted. This order matters because the recurring row below
                        // copies CodigoPasarela and tran_intTransactionId from this same object,
                        // so the copy receives '06' and 1 rather than the values that were loaded.
                        pel_transaccion.tran_strEstado = "APROBADA";
                        pel_transaccion.tran_strReasonText = "Aprobada";
                        pel_transaccion.tran_strReasonCode = "";
                        pel_transaccion.tran_strTokenUtilizado = idTokenizarNumeroCel;
                        pel_transaccion.tran_LlaveMD5 = "";
                        pel_transaccion.CodigoPasarela = "06";
                        pel_transaccion.tran_intTransactionId = 1;
                        // Marking the parent as used is what the rejection branches depend on
                        // later. They fetch the parent again with
                        // GetTransactionByReferenciaBIT_EN_TRUE under its reference and set it to
                        // RECHAZADA.
                        pel_transaccion.tran_bitUsada = true;


                        // When this update reports failure, the exception at the end of this block
                        // is thrown, and the token row inserted above remains.
                        if (transaccionesBll.updateTransaction(pel_transaccion))
                        {
                            // Builds the recurring reference from local time formatted
                            // yyMMddHHmmss (twelve digits: two-digit year, month, day, 24-hour
                            // hour, minute, second), followed directly by the gym code and the
                            // client identification with no separators. Two calls for the same gym
                            // and client within the same second produce the same reference.
                            var referenciaTransaRecurrente = (DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio + datosRegistro.identifiClient).ToString();

                            // SI NO TIENE NADA QUE PAGAR SOLO ACTUALIZAR PARA EL COBRO RECURRENTE
                            #region Cricneaunsita
                            PEL_Transaccion transaccion = new PEL_Transaccion();
                            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();

                            transaccion.tran_strReferencia = referenciaTransaRecurrente;
                            // The new row is the recurring charge record. It is told apart from
                            // the parent by this payment type and by its own reference, while most
                            // gateway fields are inherited from the parent.
                            transaccion.tran_strTipoPago = "RECURRENTE";
                            transaccion.tran_dtmFecha = DateTime.Now;
                            transaccion.tran_strTokenUtilizado = idTokenizarNumeroCel;

                            transaccion.ReferenceCollcet = "";

                            transaccion.AccountID = pel_transaccion.AccountID;
                            transaccion.bits_replica = "111111111111111111111111111111";
                            transaccion.cdgimnasio = pel_transaccion.cdgimnasio;
                            transaccion.CodigoPasarela = pel_transaccion.CodigoPasarela;
                            transaccion.cokie = pel_transaccion.cokie;
                            transaccion.LastDigits = pel_transaccion.LastDigits;
                            transaccion.MerchantID = pel_transaccion.MerchantID;
                            transaccion.MonthExpirate = pel_transaccion.MonthExpirate;
                            transaccion.PaymentMethodID = pel_transaccion.PaymentMethodID;
                            transaccion.Quote = pel_transaccion.Quote;
                            transaccion.ReferenceCollcet = pel_transaccion.ReferenceCollcet;
                            transaccion.sessionID = pel_transaccion.sessionID;
                            // Unlike the parent, which was just marked used, the recurring row
                            // starts unused.
                            transaccion.tran_bitUsada = false;
                            transaccion.tran_Identificador = pel_transaccion.tran_Identificador;
                            transaccion.tran_intTransactionId = pel_transaccion.tran_intTransactionId;
                            transaccion.tran_LlaveMD5 = "";
                            transaccion.tran_LlaveTransaccional = pel_transaccion.tran_LlaveTransaccional;
                            transaccion.tran_modificado = 1;
                            transaccion.tran_PaymentGatewayId = pel_transaccion.tran_PaymentGatewayId;
                            transaccion.tran_strAutorizacion_CUS = "";
                            // The franchise starts as 'CARD' and the payment medium as 'TC'. The
                            // outcome branches later replace the franchise with the gateway's
                            // payment_method_type, or with '' on the zero-amount path.
                            transaccion.tran_strCodigoFranquicia = "CARD";
                            // The row stays PENDIENTE until an outcome branch updates it. If
                            // crearWompiRecurrencia returns false, no branch runs and it stays in
                            // this state.
                            transaccion.tran_strEstado = "PENDIENTE";
                            transaccion.tran_strMedioPago = "TC";
                            transaccion.tran_strNombreBanco = "";
                            transaccion.tran_strReasonCode = "";
                            transaccion.tran_strReasonText = "";
                            transaccion.tran_strTipoMoneda = "";
                            transaccion.YearExpirate = pel_transaccion.YearExpirate;
                            transaccion.strTransactionId = pel_transaccion.strTransactionId;

                            //Datos del cobro
                            transaccionDetalle.FK_strReferencia = referenciaTransaRecurrente;
                            // Each amount field is copied unchanged from the parent detail. Only
                            // det_dcmValor_CI is later converted to cents for the gateway, and the
                            // four det_dcmValor/det_dcmValorAdi fields together decide the
                            // zero-amount shortcut.
                            transaccionDetalle.bits_replica = "111111111111111111111111111111";
                            transaccionDetalle.cdgimnasio = pel_transaccionDetalle.cdgimnasio;
                            transaccionDetalle.det_dcmCommissionValueDA_CI = pel_transaccionDetalle.det_dcmCommissionValueDA_CI;
                            transaccionDetalle.det_dcmCommissionValueDA_SI = pel_transaccionDetalle.det_dcmCommissionValueDA_SI;
                            transaccionDetalle.det_dcmValorAdi_CI = pel_transaccionDetalle.det_dcmValorAdi_CI;
                            transaccionDetalle.det_dcmValorAdi_SI = pel_transaccionDetalle.det_dcmValorAdi_SI;
                            transaccionDetalle.det_dcmValorAdmin_CI = pel_transaccionDetalle.det_dcmValorAdmin_CI;
                            transaccionDetalle.det_dcmValorAdmin_SI = pel_transaccionDetalle.det_dcmValorAdmin_SI;
                            transaccionDetalle.det_dcmValor_CI = pel_transaccionDetalle.det_dcmValor_CI;
                            transaccionDetalle.det_dcmValor_SI = pel_transaccionDetalle.det_dcmValor_SI;
                            transaccionDetalle.det_dtmFechaInicio = pel_transaccionDetalle.det_dtmFechaInicio;
                            transaccionDetalle.det_intAdminCashingId = pel_transaccionDetalle.det_intAdminCashingId;
                            transaccionDetalle.det_intIdPlan = pel_transaccionDetalle.det_intIdPlan;
                            transaccionDetalle.det_intIdSucursal = pel_transaccionDetalle.det_intIdSucursal;
                            transaccionDetalle.det_modificado = 1;
                            transaccionDetalle.det_strCodigoConvenio = pel_transaccionDetalle.det_strCodigoConvenio;
                            transaccionDetalle.det_strCodigoPromoActividad = pel_transaccionDetalle.det_strCodigoPromoActividad;
                            transaccionDetalle.det_strCodigoReferido = pel_transaccionDetalle.det_strCodigoReferido;
                            transaccionDetalle.det_strCorreoMembresia = pel_transaccionDetalle.det_strCorreoMembresia;
                            transaccionDetalle.det_strIdentificacion = pel_transaccionDetalle.det_strIdentificacion;
                            transaccionDetalle.det_strIdentificacionMemb = pel_transaccionDetalle.det_strIdentificacionMemb;
                            transaccionDetalle.det_strNombrePlan = pel_transaccionDetalle.det_strNombrePlan;
                            transaccionDetalle.det_strNombreSucursal = pel_transaccionDetalle.det_strNombreSucursal;
                            // The purchase type is a fixed label for every recurring detail built
                            // here, regardless of the parent's value.
                            transaccionDetalle.det_strTipoCompra = "PROCESO DE REGISTRO";
                            transaccionDetalle.det_strCodigoPromoCampana = pel_transaccionDetalle.det_strCodigoPromoCampana;

                            // The header and the detail are inserted in one call under the new
                            // reference. A false result throws 'Crear la Transacción RECURRENTE'
                            // further down, after the parent has already been approved.
                            if (transaccionesBll.InsertTransaction(transaccion, transaccionDetalle))
                            {
                                // When det_dcmValor_CI, det_dcmValor_SI, det_dcmValorAdi_CI and
                                // det_dcmValorAdi_SI are all exactly 0, no gateway charge is
                                // created and the row is approved locally. Admin and commission
                                // values are not part of this test, so base 0, additional 0 and
                                // admin 5000 still take this path. Every path inside this block
                                // returns or throws, so a zero amount never reaches
                                // crearWompiRecurrencia below.
                                if (transaccionDetalle.det_dcmValor_CI == 0 && transaccionDetalle.det_dcmValor_SI == 0 && transaccionDetalle.det_dcmValorAdi_CI == 0 && transaccionDetalle.det_dcmValorAdi_SI == 0)
                                {
                                    PEL_Tokens tokenAInactivar = new PEL_Tokens();
                                    // Looks up the inactive row for the token just inserted, using
                                    // the pel_tokens object. A null result skips the state update
                                    // without an error.
                                    tokenAInactivar = pelTokenBll.GetTokenByIdTokenINACTIVO(pel_tokens);
                                    if (tokenAInactivar != null)
                                    {
                                        pelTokenBll.updateTokenEstado(tokenAInactivar);
                                    }

                                    int t = 0;
                                    // saveAutomaticDebitWompi must return a positive integer. That
                                    // value is passed with the detail to updateAutomaticDebit, and
                                    // zero or a negative value throws. The result of
                                    // updateAutomaticDebit itself is not checked.
                                    t = saveAutomaticDebitWompi(referenciaTransaRecurrente, datosRegistro.cdgimnasio, idTokenizarNumeroCel);
                                    if (t > 0)
                                    {
                                        updateAutomaticDebit(transaccionDetalle, t);
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                    }

                                    // The local approval clears the reason code, currency,
                                    // franchise and authorization, so this row carries none of the
                                    // 'CARD' label set above and no gateway ids.
                                    transaccion.tran_strEstado = "APROBADA";
                                    transaccion.tran_strReasonCode = "";
                                    transaccion.tran_strReasonText = "Aprobada";
                                    transaccion.tran_strTipoMoneda = "";
                                    transaccion.tran_strCodigoFranquicia = "";
                                    transaccion.tran_strAutorizacion_CUS = "";
                                    if (transaccionesBll.updateTransaction(transaccion))
                                    {
                                        // The invoice is generated for the new recurring
                                        // reference. A false result throws after the row has
                                        // already been saved as APROBADA and automatic debit has
                                        // been set up.
                                        if (generateInvoice(referenciaTransaRecurrente, datosRegistro.cdgimnasio))
                                        {
                                            gim_detalle_factura detalle_Factura = new gim_detalle_factura();
                                            DetalleFacturaBll detalle_FacturaBll = new DetalleFacturaBll();
                                            // The invoice number is looked up by the parent
                                            // subscription reference, not the recurring one. When
                                            // no invoice detail is found, promotional-code
                                            // handling is skipped and the flow continues to client
                                            // activation.
                                            detalle_Factura = detalle_FacturaBll.GetNumeroFactbyComprobante(pel_transaccion.tran_strReferencia);
                                            if (detalle_Factura != null)
                                            {
                                                managmentPromotionalCodes(pel_transaccionDetalle, detalle_Factura.det_factura);
                                            }
                                            gim_clientes gim_clientes = new gim_clientes();
                                            ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);

                                            // The client is first looked up by the detail's
                                            // identification. When that returns null, a second
                                            // lookup method is tried with the same identification
                                            // and gym code.
                                            gim_clientes = clientesBll.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            if (gim_clientes == null)
                                            {
                                                gim_clientes = clientesBll.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            }

                                            // Marks the client active before saving. This is the
                                            // step that makes the registration usable once payment
                                            // or enrollment has been accepted.
                                            gim_clientes.cli_estado = true;


                                            if (clientesBll.UpdateCliente(gim_clientes))
                                            {
                                                // The redirect carries the recurring reference, not
                                                // the parent's. For example, a redirect_url ending
                                                // in '?x=1' becomes '?x=1&refTranWMP=' followed by
                                                // the twelve-digit timestamp, the gym code and the
                                                // identification.
                                                response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                return response_;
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

                                //CREAR LA TRANSACCIÓN RECURRENTE
                                enTransaccion = crearWompiRecurrencia(datosRegistro, referenciaTransaRecurrente, 2, tokenContrato, idTokenizarNumeroCel, respuestaFuenteDePagoTarjeta.data.id, Math.Round(transaccionDetalle.det_dcmValor_CI * 100, MidpointRounding.AwayFromZero).ToString("0"), prefix, currency, continuarRec.ddlNCuotasWMP, continuarRec.Tipo);

                                // The call just above sends det_dcmValor_CI multiplied by 100,
                                // rounded half away from zero and formatted without decimals. For
                                // example, 12345.675 becomes 1234567.5 and then '1234568'. The
                                // request thread then blocks for five seconds so the status query
                                // runs after the charge has had time to register under the new
                                // reference. The query happens once, with no retry.
                                Thread.Sleep(5000);

                                // enTransaccion is the boolean returned by crearWompiRecurrencia.
                                // False skips the query and throws the 'no response' exception at
                                // the end of this block, after the five-second wait has already
                                // passed.
                                if (enTransaccion)
                                {
                                    //CONSULTAR REFERENCIA 
                                    respuesta = objWompi.consultaTransaccionReferencia(referenciaTransaRecurrente, datosRegistro);
                                    // Json.NET maps the reply onto the query entity. Only data[0]
                                    // is read, so the first transaction listed for the reference
                                    // decides the branch. Statuses are compared exactly: APPROVED,
                                    // PENDING, DECLINED and VOIDED each have a branch, and any
                                    // other value goes to the generic rejection branch.
                                    deserialFinCreacion = JsonConvert.DeserializeObject<EntidadConsultaTransaccionWompi>(respuesta);

                                    // An approved charge repeats the zero-amount steps in the same
                                    // order: token state, automatic debit, row update, invoice,
                                    // promo codes, client activation. It differs in recording the
                                    // gateway's data instead of clearing it.
                                    if (deserialFinCreacion.data[0].status == "APPROVED")
                                    {
                                        //Inactivar Token
                                        #region Inactiva Token

                                        PEL_Tokens tokenAInactivar = new PEL_Tokens();
                                        tokenAInactivar = pelTokenBll.GetTokenByIdTokenINACTIVO(pel_tokens);
                                        if (tokenAInactivar != null)
                                        {
                                            pelTokenBll.updateTokenEstado(tokenAInactivar);
                                        }
                                        #endregion

                                        int t = 0;
                                        t = saveAutomaticDebitWompi(referenciaTransaRecurrente, datosRegistro.cdgimnasio, idTokenizarNumeroCel);
                                        if (t > 0)
                                        {
                                            updateAutomaticDebit(transaccionDetalle, t);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                        }

                                        transaccion.tran_strEstado = "APROBADA";
                                        // The gateway transaction id is stored as both reason code
                                        // and authorization. The reason text is the status, a
                                        // space and the status message, for example 'APPROVED '
                                        // followed by the message.
                                        transaccion.tran_strReasonCode = deserialFinCreacion.data[0].id;
                                        transaccion.tran_strReasonText = deserialFinCreacion.data[0].status + " " + deserialFinCreacion.data[0].status_message;
                                        // The franchise now holds the gateway's
                                        // payment_method_type, replacing the 'CARD' value set when
                                        // the row was built.
                                        transaccion.tran_strCodigoFranquicia = deserialFinCreacion.data[0].payment_method_type;
                                        transaccion.tran_strAutorizacion_CUS = deserialFinCreacion.data[0].id;
                                        if (transaccionesBll.updateTransaction(transaccion))
                                        {
                                            if (generateInvoice(referenciaTransaRecurrente, datosRegistro.cdgimnasio))
                                            {
                                                gim_detalle_factura detalle_Factura = new gim_detalle_factura();
                                                DetalleFacturaBll detalle_FacturaBll = new DetalleFacturaBll();
                                                // As in the zero-amount path, the invoice number is
                                                // looked up with the parent's reference even though
                                                // the invoice was generated for the recurring
                                                // reference.
                                                detalle_Factura = detalle_FacturaBll.GetNumeroFactbyComprobante(pel_transaccion.tran_strReferencia);
                                                if (detalle_Factura != null)
                                                {
                                                    managmentPromotionalCodes(pel_transaccionDetalle, detalle_Factura.det_factura);
                                                }
                                                gim_clientes gim_clientes = new gim_clientes();
                                                ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);
                                                gim_clientes = clientesBll.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                if (gim_clientes == null)
                                                {
                                                    gim_clientes = clientesBll.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                }
                                                gim_clientes.cli_estado = true;
                                                // When the client update fails, the transaction is
                                                // already approved and invoiced, and only this
                                                // exception reports the inconsistency to the caller.
                                                if (clientesBll.UpdateCliente(gim_clientes))
                                                {
                                                    response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                    return response_;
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
                                    else if (deserialFinCreacion.data[0].status == "PENDING")
                                    {
                                        //Inactivar Token
                                        #region Inactiva Token

                                        PEL_Tokens tokenAInactivar = new PEL_Tokens();
                                        // A pending charge activates the token but skips automatic
                                        // debit, invoicing and promotional codes. The recurring
                                        // row stays PENDIENTE with the gateway id recorded, and
                                        // the client is still activated.
                                        tokenAInactivar = pelTokenBll.GetTokenByIdTokenINACTIVO(pel_tokens);
                                        if (tokenAInactivar != null)
                                        {
                                            pelTokenBll.updateTokenEstado(tokenAInactivar);
                                        }
                                        #endregion

                                        // The status is set again explicitly, so the saved row
                                        // gets the gateway's id, status text and payment type
                                        // while remaining PENDIENTE.
                                        transaccion.tran_strEstado = "PENDIENTE";
                                        transaccion.tran_strReasonCode = deserialFinCreacion.data[0].id;
                                        transaccion.tran_strReasonText = deserialFinCreacion.data[0].status + " " + deserialFinCreacion.data[0].status_message;
                                        transaccion.tran_strCodigoFranquicia = deserialFinCreacion.data[0].payment_method_type;
                                        transaccion.tran_strAutorizacion_CUS = deserialFinCreacion.data[0].id;
                                        if (transaccionesBll.updateTransaction(transaccion))
                                        {
                                            gim_clientes gim_clientes = new gim_clientes();
                                            ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);
                                            gim_clientes = clientesBll.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);

                                            if (gim_clientes == null)
                                            {
                                                gim_clientes = clientesBll.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            }

                                            // Activation does not wait for the charge to settle. A
                                            // pending charge leaves the client able to use the
                                            // registration just like an approved one.
                                            gim_clientes.cli_estado = true;
                                            if (clientesBll.UpdateCliente(gim_clientes))
                                            {
                                                response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                return response_;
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
                                    else if (deserialFinCreacion.data[0].status == "DECLINED")
                                    {
                                        PEL_Transaccion trasaccion = new PEL_Transaccion();
                                        // On a decline, the parent row is fetched again by its
                                        // reference with GetTransactionByReferenciaBIT_EN_TRUE; it
                                        // was saved as used above. It is switched to RECHAZADA,
                                        // which overrides the approval written earlier in this
                                        // call.
                                        trasaccion = transaccionesBll.GetTransactionByReferenciaBIT_EN_TRUE(pel_transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (trasaccion != null)
                                        {
                                            trasaccion.tran_strEstado = "RECHAZADA";
                                            trasaccion.tran_strReasonText = "Rechazada " + deserialFinCreacion.data[0].status_message;
                                            // A null card brand in the response is stored as an
                                            // empty string rather than null.
                                            trasaccion.tran_strReasonCode = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                            trasaccion.tran_bitUsada = true;
                                            if (transaccionesBll.updateTransaction(trasaccion))
                                            {
                                                PEL_Transaccion trasaccionRec = new PEL_Transaccion();
                                                // The recurring row is reloaded from the database by
                                                // its own reference instead of reusing the in-memory
                                                // object, so the update starts from the stored
                                                // state.
                                                trasaccionRec = transaccionesBll.GetTransactionByReferencia(referenciaTransaRecurrente, datosRegistro.cdgimnasio);
                                                if (trasaccionRec != null)
                                                {
                                                    trasaccionRec.tran_strEstado = "RECHAZADA";
                                                    trasaccionRec.tran_strReasonText = "Rechazada" + deserialFinCreacion.data[0].status_message;
                                                    trasaccionRec.tran_strReasonCode = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                    transaccion.tran_strCodigoFranquicia = deserialFinCreacion.data[0].payment_method_type;
                                                    if (transaccionesBll.updateTransaction(trasaccionRec))
                                                    {
                                                        // A decline returns the same kind of redirect as an
                                                        // approval instead of throwing. The caller receives
                                                        // a normal result, and only the stored RECHAZADA
                                                        // states record the rejection.
                                                        response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                        return response_;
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
                                    else if (deserialFinCreacion.data[0].status == "VOIDED")
                                    {
                                        PEL_Transaccion trasaccionAct = new PEL_Transaccion();
                                        // A voided charge follows the decline steps. The parent's
                                        // reason text starts with 'VOIDED ', and its reason code
                                        // is not assigned here, so it keeps the stored value.
                                        trasaccionAct = transaccionesBll.GetTransactionByReferenciaBIT_EN_TRUE(pel_transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (trasaccionAct != null)
                                        {
                                            trasaccionAct.tran_strEstado = "RECHAZADA";
                                            trasaccionAct.tran_strReasonText = "VOIDED " + deserialFinCreacion.data[0].status_message;
                                            trasaccionAct.tran_bitUsada = true;
                                            if (transaccionesBll.updateTransaction(trasaccionAct))
                                            {
                                                PEL_Transaccion trasaccionRec = new PEL_Transaccion();
                                                trasaccionRec = transaccionesBll.GetTransactionByReferencia(referenciaTransaRecurrente, datosRegistro.cdgimnasio);
                                                if (trasaccionRec != null)
                                                {
                                                    trasaccionRec.tran_strEstado = "RECHAZADA";
                                                    trasaccionRec.tran_strReasonText = "Rechazada " + deserialFinCreacion.data[0].status_message;
                                                    trasaccionRec.tran_strReasonCode = deserialFinCreacion.data[0].payment_method.extra.brand;
                                                    transaccion.tran_strCodigoFranquicia = deserialFinCreacion.data[0].payment_method_type;
                                                    if (transaccionesBll.updateTransaction(trasaccionRec))
                                                    {
                                                        // As with a decline, the voided outcome ends in a
                                                        // normal redirect carrying the recurring reference.
                                                        response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                        return response_;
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
                                        PEL_Transaccion transaccionRec = new PEL_Transaccion();
                                        // Any other status, including an error status or one not
                                        // listed above, rejects both rows through this branch.
                                        transaccionRec = transaccionesBll.GetTransactionByReferenciaBIT_EN_TRUE(pel_transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (transaccionRec != null)
                                        {
                                            transaccionRec.tran_strEstado = "RECHAZADA";
                                            // The parent's reason text stores 'ERROR: ' followed
                                            // by the entire raw JSON reply, so its length depends
                                            // on what the gateway sent.
                                            transaccionRec.tran_strReasonText = "ERROR: " + respuesta;
                                            transaccionRec.tran_strReasonCode = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                            transaccionRec.tran_bitUsada = true;
                                            if (transaccionesBll.updateTransaction(transaccionRec))
                                            {
                                                PEL_Transaccion trasaccionAct = new PEL_Transaccion();
                                                trasaccionAct = transaccionesBll.GetTransactionByReferencia(referenciaTransaRecurrente, datosRegistro.cdgimnasio);
                                                if (trasaccionAct != null)
                                                {
                                                    string mensaje = "";
                                                    // Reading status_message is guarded. If the read
                                                    // throws, mensaje stays '' and the recurring row's
                                                    // reason text becomes 'Rechazada ' with nothing
                                                    // after it.
                                                    try
                                                    {
                                                        mensaje = deserialFinCreacion.data[0].status_message;
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }

                                                    trasaccionAct.tran_strEstado = "RECHAZADA";
                                                    trasaccionAct.tran_strReasonText = "Rechazada " + mensaje;
                                                    trasaccionAct.tran_strTipoMoneda = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                    transaccion.tran_strCodigoFranquicia = deserialFinCreacion.data[0].payment_method_type;
                                                    if (transaccionesBll.updateTransaction(trasaccionAct))
                                                    {
                                                        // Even for an unrecognized status, the method
                                                        // returns the redirect URL rather than an exception
                                                        // once both rows are marked rejected.
                                                        response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                        return response_;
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
                                    // Reached when crearWompiRecurrencia returns false. The parent
                                    // stays APROBADA and used, and the recurring row stays
                                    // PENDIENTE, because nothing on this path changes them back.
                                    throw new Exception("No hubo respuesta al crear la Transacción de cobro en la API de Wompi");
                                }

                            }
                            else
                            {
                                // Thrown after the parent is already approved and the token
                                // stored, when the recurring header and detail could not be
                                // inserted.
                                throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                            }
                            #endregion
                        }
                        else
                        {
                            // Thrown after the token row and its log entry are written, when the
                            // parent's approval could not be saved.
                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                        }

                    }
                    else if (dataStatusTokenizarFuentePago == "" || dataStatusTokenizarFuentePago == null)
                    {
                        // An empty or null source status lands here. The payment source and token
                        // are not stored, and no transaction has been changed yet.
                        throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                    }
                    else
                    {
                        throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                    }
                }
                else
                {
                    // An empty or null card token id ends the flow here, before any payment source
                    // is created or any database row is written.
                    throw new Exception("No se pudo Tokenizar la tarjeta de Crédito del cliente");
                }


                #endregion
            }
            #endregion


            #region SI ES NEQUI
            else if (continuarRec.Tipo == "NEQUI")
            {
                //CREAR EL TOKEN DEL TELEFONO DEL CLIENTE
                #region TOKENIZAR TELEFONO
                respuestaTokenizacionCel = objWompi.tokenizarNumeroCelularWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch, continuarRec.txtCuentaNequi);

                // The phone token id is read straight from the tokenization response. It is then
                // used for the status query, the payment source, the stored token row and the
                // recurring row.
                idTokenizarNumeroCel = respuestaTokenizacionCel.data.id;

                if (respuestaTokenizacionCel != null)
                {
                    // Unlike a card token, the phone token depends on the customer's approval. Its
                    // status is therefore fetched as raw JSON before any payment source is
                    // created. An empty or null reply throws at the end of this block.
                    response_ = objWompi.getStatusNumeroCelTokenizado(datosRegistro.cdgimnasio, datosRegistro.idBranch, idTokenizarNumeroCel);

                    if (response_ != null && response_ != "")
                    {
                        deserialConsultaToken = JsonConvert.DeserializeObject<EntidadConsultaTokenCelWompi>(response_);

                        // Only APPROVED continues. PENDING throws a message saying approval is
                        // awaited in the customer's Nequi account, and any other status throws a
                        // token-creation message. The status is read once, with no wait or retry.
                        if (deserialConsultaToken.data.status == "APPROVED")
                        {

                            //POSTERIORMENTE EL TOKEN DEL NUMERO DE CELULAR DEBE SER SUMINISTRADO EN ESTE ENDPOINT PARA CREAR SU FUENTE DE PAGO
                            respuestaFuenteDePagoNequi = objWompi.crearFuentePagoWompiNequi(tokenContrato, datosRegistro.cdgimnasio, datosRegistro.idBranch, idTokenizarNumeroCel, continuarRec.Tipo, customer_email);
                            // The Nequi payment source is created from the same acceptance token
                            // and the approved phone token. Its id is later stored with the token
                            // and passed to crearWompiRecurrencia.
                            dataStatusTokenizarFuentePago = respuestaFuenteDePagoNequi.data.status;

                            if (dataStatusTokenizarFuentePago == "AVAILABLE")
                            {
                                //INSERTAR EL TOKEN CON EL ID DE LA FUENTE DE PAGO
                                #region INSERTAR TOKEN
                                PEL_Tokens pel_tokens = new PEL_Tokens();
                                PEL_Tokens pelTokenSearch = new PEL_Tokens();
                                PEL_TokenBll pelTokenBll = new PEL_TokenBll();

                                // Same duplicate rule as the card path: an id already in the token
                                // table stops the flow before a second row is written.
                                pelTokenSearch = pelTokenBll.GetTokenByIdToken(idTokenizarNumeroCel);

                                if (pelTokenSearch == null)
                                {
                                    pel_tokens.cdgimnasio = datosRegistro.cdgimnasio;
                                    // Franchise and installments are literals here: 'NEQUI' and 1.
                                    // The installment value from the page is still passed to
                                    // crearWompiRecurrencia further down.
                                    pel_tokens.tk_Franquicia = "NEQUI";
                                    pel_tokens.tk_Identificacion = datosRegistro.identifiClient;
                                    pel_tokens.tk_NombreBanco = "";
                                    pel_tokens.tk_NumeroCuotas = 1;
                                    pel_tokens.tk_TokenId = idTokenizarNumeroCel;
                                    pel_tokens.tk_UltimosCuatro = "";
                                    pel_tokens.tk_Activa = false;
                                    pel_tokens.ID_FUENTE_DE_PAGO_WOMPI = respuestaFuenteDePagoNequi.data.id.ToString();
                                    pel_tokens.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;

                                    if (pelTokenBll.InsertToken(pel_tokens))
                                    {
                                        LogMovimientoDebitoAutomatico logMovimientoDebitoAutomatico = new LogMovimientoDebitoAutomatico();
                                        LogMovimientoDebitoAutomaticoBll logMovimientoDebitoAutomaticoBll = new LogMovimientoDebitoAutomaticoBll();
                                        logMovimientoDebitoAutomatico.cdgimnasio = datosRegistro.cdgimnasio;
                                        logMovimientoDebitoAutomatico.IdentificacionCliente = datosRegistro.identifiClient;
                                        logMovimientoDebitoAutomatico.FechaCreacion = DateTime.Now;
                                        logMovimientoDebitoAutomatico.UsuarioCreacion = full_name;
                                        // The log description marks this token as a Nequi
                                        // tokenization, so log readers can tell the two paths
                                        // apart.
                                        logMovimientoDebitoAutomatico.Descripcion = "Tokenizacion Wompi con Nequi: " + idTokenizarNumeroCel;
                                        logMovimientoDebitoAutomaticoBll.Insert(logMovimientoDebitoAutomatico);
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

                                #endregion

                                // Identical parent approval to the card path. It runs before the
                                // copy below, so the recurring row again inherits '06' and 1.
                                pel_transaccion.tran_strEstado = "APROBADA";
                                pel_transaccion.tran_strReasonText = "Aprobada";
                                pel_transaccion.tran_strReasonCode = "";
                                pel_transaccion.tran_strTokenUtilizado = idTokenizarNumeroCel;
                                pel_transaccion.tran_LlaveMD5 = "";
                                pel_transaccion.CodigoPasarela = "06";
                                pel_transaccion.tran_intTransactionId = 1;
                                pel_transaccion.tran_bitUsada = true;


                                if (transaccionesBll.updateTransaction(pel_transaccion))
                                {
                                    // Same reference format as the card path: twelve timestamp
                                    // digits, then the gym code and the identification.
                                    var referenciaTransaRecurrente = (DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio + datosRegistro.identifiClient).ToString();

                                    // SI NO TIENE NADA QUE PAGAR SOLO ACTUALIZAR PARA EL COBRO RECURRENTE
                                    #region Cricneaunsita
                                    PEL_Transaccion transaccion = new PEL_Transaccion();
                                    PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();

                                    transaccion.tran_strReferencia = referenciaTransaRecurrente;
                                    transaccion.tran_strTipoPago = "RECURRENTE";
                                    transaccion.tran_dtmFecha = DateTime.Now;
                                    transaccion.tran_strTokenUtilizado = idTokenizarNumeroCel;

                                    transaccion.ReferenceCollcet = "";

                                    transaccion.AccountID = pel_transaccion.AccountID;
                                    transaccion.bits_replica = "111111111111111111111111111111";
                                    transaccion.cdgimnasio = pel_transaccion.cdgimnasio;
                                    transaccion.CodigoPasarela = pel_transaccion.CodigoPasarela;
                                    transaccion.cokie = pel_transaccion.cokie;
                                    transaccion.LastDigits = pel_transaccion.LastDigits;
                                    transaccion.MerchantID = pel_transaccion.MerchantID;
                                    transaccion.MonthExpirate = pel_transaccion.MonthExpirate;
                                    transaccion.PaymentMethodID = pel_transaccion.PaymentMethodID;
                                    transaccion.Quote = pel_transaccion.Quote;
                                    transaccion.ReferenceCollcet = pel_transaccion.ReferenceCollcet;
                                    transaccion.sessionID = pel_transaccion.sessionID;
                                    transaccion.tran_bitUsada = false;
                                    transaccion.tran_Identificador = pel_transaccion.tran_Identificador;
                                    transaccion.tran_intTransactionId = pel_transaccion.tran_intTransactionId;
                                    transaccion.tran_LlaveMD5 = "";
                                    transaccion.tran_LlaveTransaccional = pel_transaccion.tran_LlaveTransaccional;
                                    transaccion.tran_modificado = 1;
                                    transaccion.tran_PaymentGatewayId = pel_transaccion.tran_PaymentGatewayId;
                                    transaccion.tran_strAutorizacion_CUS = "";
                                    // The franchise starts as 'NEQUI', and unlike the card path it
                                    // keeps that value in the approved, pending and rejected
                                    // branches. The payment medium is still 'TC'.
                                    transaccion.tran_strCodigoFranquicia = "NEQUI";
                                    transaccion.tran_strEstado = "PENDIENTE";
                                    transaccion.tran_strMedioPago = "TC";
                                    transaccion.tran_strNombreBanco = "";
                                    // Copies the parent's reason code and text after they were
                                    // overwritten above. The recurring row therefore starts with
                                    // '' and 'Aprobada' while its state is still PENDIENTE.
                                    transaccion.tran_strReasonCode = pel_transaccion.tran_strReasonCode;
                                    transaccion.tran_strReasonText = pel_transaccion.tran_strReasonText;
                                    transaccion.tran_strTipoMoneda = "";
                                    transaccion.YearExpirate = pel_transaccion.YearExpirate;
                                    transaccion.strTransactionId = pel_transaccion.strTransactionId;

                                    //Datos del cobro
                                    transaccionDetalle.FK_strReferencia = referenciaTransaRecurrente;
                                    transaccionDetalle.bits_replica = "111111111111111111111111111111";
                                    transaccionDetalle.cdgimnasio = pel_transaccionDetalle.cdgimnasio;
                                    transaccionDetalle.det_dcmCommissionValueDA_CI = pel_transaccionDetalle.det_dcmCommissionValueDA_CI;
                                    transaccionDetalle.det_dcmCommissionValueDA_SI = pel_transaccionDetalle.det_dcmCommissionValueDA_SI;
                                    transaccionDetalle.det_dcmValorAdi_CI = pel_transaccionDetalle.det_dcmValorAdi_CI;
                                    transaccionDetalle.det_dcmValorAdi_SI = pel_transaccionDetalle.det_dcmValorAdi_SI;
                                    transaccionDetalle.det_dcmValorAdmin_CI = pel_transaccionDetalle.det_dcmValorAdmin_CI;
                                    transaccionDetalle.det_dcmValorAdmin_SI = pel_transaccionDetalle.det_dcmValorAdmin_SI;
                                    transaccionDetalle.det_dcmValor_CI = pel_transaccionDetalle.det_dcmValor_CI;
                                    transaccionDetalle.det_dcmValor_SI = pel_transaccionDetalle.det_dcmValor_SI;
                                    transaccionDetalle.det_dtmFechaInicio = pel_transaccionDetalle.det_dtmFechaInicio;
                                    transaccionDetalle.det_intAdminCashingId = pel_transaccionDetalle.det_intAdminCashingId;
                                    transaccionDetalle.det_intIdPlan = pel_transaccionDetalle.det_intIdPlan;
                                    transaccionDetalle.det_intIdSucursal = pel_transaccionDetalle.det_intIdSucursal;
                                    transaccionDetalle.det_modificado = 1;
                                    transaccionDetalle.det_strCodigoConvenio = pel_transaccionDetalle.det_strCodigoConvenio;
                                    transaccionDetalle.det_strCodigoPromoActividad = pel_transaccionDetalle.det_strCodigoPromoActividad;
                                    transaccionDetalle.det_strCodigoReferido = pel_transaccionDetalle.det_strCodigoReferido;
                                    transaccionDetalle.det_strCorreoMembresia = pel_transaccionDetalle.det_strCorreoMembresia;
                                    transaccionDetalle.det_strIdentificacion = pel_transaccionDetalle.det_strIdentificacion;
                                    transaccionDetalle.det_strIdentificacionMemb = pel_transaccionDetalle.det_strIdentificacionMemb;
                                    transaccionDetalle.det_strNombrePlan = pel_transaccionDetalle.det_strNombrePlan;
                                    transaccionDetalle.det_strNombreSucursal = pel_transaccionDetalle.det_strNombreSucursal;
                                    transaccionDetalle.det_strTipoCompra = "PROCESO DE REGISTRO";
                                    transaccionDetalle.det_strCodigoPromoCampana = pel_transaccionDetalle.det_strCodigoPromoCampana;

                                    if (transaccionesBll.InsertTransaction(transaccion, transaccionDetalle))
                                    {
                                        // The same four-field zero test as the card path. When it
                                        // holds, the charge is skipped and every path inside
                                        // returns or throws.
                                        if (transaccionDetalle.det_dcmValor_CI == 0 && transaccionDetalle.det_dcmValor_SI == 0 && transaccionDetalle.det_dcmValorAdi_CI == 0 && transaccionDetalle.det_dcmValorAdi_SI == 0)
                                        {
                                            PEL_Tokens tokenAInactivar = new PEL_Tokens();
                                            tokenAInactivar = pelTokenBll.GetTokenByIdTokenINACTIVO(pel_tokens);
                                            if (tokenAInactivar != null)
                                            {
                                                pelTokenBll.updateTokenEstado(tokenAInactivar);
                                            }

                                            int t = 0;
                                            t = saveAutomaticDebitWompi(referenciaTransaRecurrente, datosRegistro.cdgimnasio, idTokenizarNumeroCel);
                                            if (t > 0)
                                            {
                                                updateAutomaticDebit(transaccionDetalle, t);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                            }

                                            transaccion.tran_strEstado = "APROBADA";
                                            transaccion.tran_strReasonCode = "";
                                            transaccion.tran_strReasonText = "Aprobada";
                                            transaccion.tran_strTipoMoneda = "";
                                            // The zero-amount approval clears the franchise too,
                                            // so this path is the only Nequi outcome that does not
                                            // keep 'NEQUI'.
                                            transaccion.tran_strCodigoFranquicia = "";
                                            transaccion.tran_strAutorizacion_CUS = "";
                                            if (transaccionesBll.updateTransaction(transaccion))
                                            {
                                                if (generateInvoice(referenciaTransaRecurrente, datosRegistro.cdgimnasio))
                                                {
                                                    gim_detalle_factura detalle_Factura = new gim_detalle_factura();
                                                    DetalleFacturaBll detalle_FacturaBll = new DetalleFacturaBll();
                                                    detalle_Factura = detalle_FacturaBll.GetNumeroFactbyComprobante(pel_transaccion.tran_strReferencia);
                                                    if (detalle_Factura != null)
                                                    {
                                                        managmentPromotionalCodes(pel_transaccionDetalle, detalle_Factura.det_factura);
                                                    }
                                                    gim_clientes gim_clientes = new gim_clientes();
                                                    ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);

                                                    gim_clientes = clientesBll.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    if (gim_clientes == null)
                                                    {
                                                        gim_clientes = clientesBll.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    }

                                                    gim_clientes.cli_estado = true;


                                                    if (clientesBll.UpdateCliente(gim_clientes))
                                                    {
                                                        response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                        return response_;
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

                                        //CREAR LA TRANSACCIÓN RECURRENTE
                                        enTransaccion = crearWompiRecurrencia(datosRegistro, referenciaTransaRecurrente, 2, tokenContrato, idTokenizarNumeroCel, respuestaFuenteDePagoNequi.data.id, Math.Round(transaccionDetalle.det_dcmValor_CI * 100, MidpointRounding.AwayFromZero).ToString("0"), prefix, currency, continuarRec.ddlNCuotasWMP, continuarRec.Tipo);

                                        // The amount sent above is det_dcmValor_CI in cents
                                        // rounded half away from zero, as in the card path, this
                                        // time with the Nequi payment-source id. The same single
                                        // five-second pause comes before the status query.
                                        Thread.Sleep(5000);

                                        if (enTransaccion)
                                        {
                                            //CONSULTAR REFERENCIA 
                                            respuesta = objWompi.consultaTransaccionReferencia(referenciaTransaRecurrente, datosRegistro);
                                            // Only data[0] of the deserialized reply decides the
                                            // Nequi outcome, with the same exact status
                                            // comparisons as the card path.
                                            deserialFinCreacion = JsonConvert.DeserializeObject<EntidadConsultaTransaccionWompi>(respuesta);

                                            if (deserialFinCreacion.data[0].status == "APPROVED")
                                            {
                                                //Inactivar Token
                                                #region Inactiva Token

                                                PEL_Tokens tokenAInactivar = new PEL_Tokens();
                                                tokenAInactivar = pelTokenBll.GetTokenByIdTokenINACTIVO(pel_tokens);
                                                if (tokenAInactivar != null)
                                                {
                                                    pelTokenBll.updateTokenEstado(tokenAInactivar);
                                                }
                                                #endregion

                                                int t = 0;
                                                t = saveAutomaticDebitWompi(referenciaTransaRecurrente, datosRegistro.cdgimnasio, idTokenizarNumeroCel);
                                                if (t > 0)
                                                {
                                                    updateAutomaticDebit(transaccionDetalle, t);
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                                }

                                                transaccion.tran_strEstado = "APROBADA";
                                                transaccion.tran_strReasonCode = deserialFinCreacion.data[0].id;
                                                // For Nequi, the reason text stores only the status,
                                                // without the status message.
                                                transaccion.tran_strReasonText = deserialFinCreacion.data[0].status;
                                                // The currency is stored when the response provides
                                                // one; a null currency becomes ''.
                                                transaccion.tran_strTipoMoneda = deserialFinCreacion.data[0].currency == null ? "" : deserialFinCreacion.data[0].currency;
                                                transaccion.tran_strCodigoFranquicia = "NEQUI";
                                                transaccion.tran_strAutorizacion_CUS = deserialFinCreacion.data[0].id;
                                                if (transaccionesBll.updateTransaction(transaccion))
                                                {
                                                    if (generateInvoice(referenciaTransaRecurrente, datosRegistro.cdgimnasio))
                                                    {
                                                        gim_detalle_factura detalle_Factura = new gim_detalle_factura();
                                                        DetalleFacturaBll detalle_FacturaBll = new DetalleFacturaBll();
                                                        // Again uses the parent's reference to find the
                                                        // invoice number for promo-code handling.
                                                        detalle_Factura = detalle_FacturaBll.GetNumeroFactbyComprobante(pel_transaccion.tran_strReferencia);
                                                        if (detalle_Factura != null)
                                                        {
                                                            managmentPromotionalCodes(pel_transaccionDetalle, detalle_Factura.det_factura);
                                                        }
                                                        gim_clientes gim_clientes = new gim_clientes();
                                                        ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);
                                                        gim_clientes = clientesBll.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                        if (gim_clientes == null)
                                                        {
                                                            gim_clientes = clientesBll.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                        }
                                                        gim_clientes.cli_estado = true;
                                                        if (clientesBll.UpdateCliente(gim_clientes))
                                                        {
                                                            response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                            return response_;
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
                                            else if (deserialFinCreacion.data[0].status == "PENDING")
                                            {
                                                //Inactivar Token
                                                #region Inactiva Token

                                                PEL_Tokens tokenAInactivar = new PEL_Tokens();
                                                // Pending Nequi charges activate the token and the
                                                // client but skip automatic debit, invoice and
                                                // promotional codes, as in the card path.
                                                tokenAInactivar = pelTokenBll.GetTokenByIdTokenINACTIVO(pel_tokens);
                                                if (tokenAInactivar != null)
                                                {
                                                    pelTokenBll.updateTokenEstado(tokenAInactivar);
                                                }
                                                #endregion
                                                // The row remains PENDIENTE, with the gateway id in
                                                // the reason code and authorization and the currency
                                                // when present.
                                                transaccion.tran_strEstado = "PENDIENTE";
                                                transaccion.tran_strReasonCode = deserialFinCreacion.data[0].id;
                                                transaccion.tran_strReasonText = deserialFinCreacion.data[0].status;
                                                transaccion.tran_strTipoMoneda = deserialFinCreacion.data[0].currency == null ? "" : deserialFinCreacion.data[0].currency;
                                                transaccion.tran_strCodigoFranquicia = "NEQUI";
                                                transaccion.tran_strAutorizacion_CUS = deserialFinCreacion.data[0].id;
                                                if (transaccionesBll.updateTransaction(transaccion))
                                                {
                                                    gim_clientes gim_clientes = new gim_clientes();
                                                    ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);
                                                    gim_clientes = clientesBll.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    if (gim_clientes == null)
                                                    {
                                                        gim_clientes = clientesBll.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    }

                                                    gim_clientes.cli_estado = true;
                                                    if (clientesBll.UpdateCliente(gim_clientes))
                                                    {
                                                        response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                        return response_;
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
                                            else if (deserialFinCreacion.data[0].status == "DECLINED")
                                            {
                                                PEL_Transaccion trasaccion = new PEL_Transaccion();
                                                // On a Nequi decline, the parent is fetched again by
                                                // its reference and marked RECHAZADA and used. The
                                                // brand value is written to tran_strTipoMoneda, and
                                                // tran_strReasonCode is left as stored.
                                                trasaccion = transaccionesBll.GetTransactionByReferenciaBIT_EN_TRUE(pel_transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                                if (trasaccion != null)
                                                {
                                                    trasaccion.tran_strEstado = "RECHAZADA";
                                                    trasaccion.tran_strReasonText = "Rechazada " + deserialFinCreacion.data[0].status_message;
                                                    trasaccion.tran_strTipoMoneda = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                    trasaccion.tran_bitUsada = true;
                                                    if (transaccionesBll.updateTransaction(trasaccion))
                                                    {
                                                        PEL_Transaccion trasaccionRec = new PEL_Transaccion();
                                                        trasaccionRec = transaccionesBll.GetTransactionByReferencia(referenciaTransaRecurrente, datosRegistro.cdgimnasio);
                                                        if (trasaccionRec != null)
                                                        {
                                                            trasaccionRec.tran_strEstado = "RECHAZADA";
                                                            trasaccionRec.tran_strReasonText = "Rechazada " + deserialFinCreacion.data[0].status_message;
                                                            trasaccionRec.tran_strTipoMoneda = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                            // The rejected recurring row keeps 'NEQUI' as its
                                                            // franchise, set explicitly on the reloaded row.
                                                            trasaccionRec.tran_strCodigoFranquicia = "NEQUI";
                                                            if (transaccionesBll.updateTransaction(trasaccionRec))
                                                            {
                                                                // As in the card path, a decline ends with the
                                                                // normal redirect instead of an exception.
                                                                response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                                return response_;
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
                                            else if (deserialFinCreacion.data[0].status == "VOIDED")
                                            {
                                                PEL_Transaccion trasaccionAct = new PEL_Transaccion();
                                                // A voided Nequi charge follows the same steps as a
                                                // decline. The parent's reason text is prefixed with
                                                // 'VOIDED '.
                                                trasaccionAct = transaccionesBll.GetTransactionByReferenciaBIT_EN_TRUE(pel_transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                                if (trasaccionAct != null)
                                                {
                                                    trasaccionAct.tran_strEstado = "RECHAZADA";
                                                    trasaccionAct.tran_strReasonText = "VOIDED " + deserialFinCreacion.data[0].status_message;
                                                    trasaccionAct.tran_strTipoMoneda = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                    trasaccionAct.tran_bitUsada = true;
                                                    if (transaccionesBll.updateTransaction(trasaccionAct))
                                                    {
                                                        PEL_Transaccion trasaccionRec = new PEL_Transaccion();
                                                        trasaccionRec = transaccionesBll.GetTransactionByReferencia(referenciaTransaRecurrente, datosRegistro.cdgimnasio);
                                                        if (trasaccionRec != null)
                                                        {
                                                            trasaccionRec.tran_strEstado = "RECHAZADA";
                                                            trasaccionRec.tran_strReasonText = "Rechazada " + deserialFinCreacion.data[0].status_message;
                                                            trasaccionRec.tran_strTipoMoneda = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                            trasaccionRec.tran_strCodigoFranquicia = "NEQUI";
                                                            if (transaccionesBll.updateTransaction(trasaccionRec))
                                                            {
                                                                response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                                return response_;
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
                                                PEL_Transaccion trasaccion = new PEL_Transaccion();
                                                // Any other Nequi status rejects both rows. The
                                                // parent's reason text is 'ERROR ' plus only the
                                                // status message, not the raw JSON that the card
                                                // path stores.
                                                trasaccion = transaccionesBll.GetTransactionByReferenciaBIT_EN_TRUE(pel_transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                                if (trasaccion != null)
                                                {
                                                    trasaccion.tran_strEstado = "RECHAZADA";
                                                    trasaccion.tran_strReasonText = "ERROR " + deserialFinCreacion.data[0].status_message;
                                                    trasaccion.tran_strTipoMoneda = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                    trasaccion.tran_bitUsada = true;
                                                    if (transaccionesBll.updateTransaction(trasaccion))
                                                    {
                                                        PEL_Transaccion trasaccionRec = new PEL_Transaccion();
                                                        trasaccionRec = transaccionesBll.GetTransactionByReferencia(referenciaTransaRecurrente, datosRegistro.cdgimnasio);
                                                        if (trasaccionRec != null)
                                                        {
                                                            trasaccionRec.tran_strEstado = "RECHAZADA";
                                                            trasaccionRec.tran_strReasonText = "Rechazada " + deserialFinCreacion.data[0].status_message;
                                                            trasaccionRec.tran_strTipoMoneda = deserialFinCreacion.data[0].payment_method.extra.brand == null ? "" : deserialFinCreacion.data[0].payment_method.extra.brand;
                                                            trasaccionRec.tran_strCodigoFranquicia = "NEQUI";
                                                            if (transaccionesBll.updateTransaction(trasaccionRec))
                                                            {
                                                                // The generic rejection also returns the redirect
                                                                // URL with the recurring reference.
                                                                response_ = redirect_url + "&refTranWMP=" + referenciaTransaRecurrente;
                                                                return response_;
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
                                            // Reached when crearWompiRecurrencia returns false for
                                            // Nequi. The parent remains approved and the recurring
                                            // row remains PENDIENTE.
                                            throw new Exception("No hubo respuesta al crear la Transacción de cobro en la API de Wompi");
                                        }

                                    }
                                    else
                                    {
                                        // Thrown when the recurring header and detail insert
                                        // fails, after the parent has been approved.
                                        throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // Thrown when the parent approval could not be saved. The
                                    // token row and log entry written above remain.
                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                }

                            }
                            else
                            {
                                // Any payment-source status other than 'AVAILABLE', including
                                // empty or null, ends here without storing the token.
                                throw new Exception("No se pudo crear la fuente de pago con Nequi");
                            }
                        }
                        else if (deserialConsultaToken.data.status == "PENDING")
                        {
                            // The phone token exists but the customer has not yet approved it. No
                            // payment source or database row has been created at this point.
                            throw new Exception("Se esta esperando aprobar en tu cuenta de Nequi");
                        }
                        else
                        {
                            // Covers every token status other than APPROVED and PENDING.
                            throw new Exception("No se creo el token del celular del cliente");
                        }
                    }
                    else
                    {
                        // Thrown when the token-status query returns null or an empty string.
                        throw new Exception("No hubo respuesta del estado del token del celular del cliente en Wompi");
                    }
                }
                else
                {
                    throw new Exception("No se pudo Tokenizar el número de Ceulular del cliente");
                }
                #endregion
            }
            #endregion

            else
            {
                // Any payment type other than the exact strings 'CARD' and 'NEQUI' ends here,
                // after the parent lookups have already run.
                throw new Exception("Solo hay pagos recurrentes con Wompi usando Trajetas de Crédito o NEQUI");
            }

        }

        #endregion
    }
}
