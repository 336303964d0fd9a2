/*
 * Continues a Wompi recurring-payment registration from page web methods, with nested classes that
 * only shape JSON payloads for Wompi and Mercado Pago calls. DatosTarjetasWompiRecurrencias loads
 * a transaction and its detail by reference, finds the client, and hands off to a response builder
 * chosen by the stored state. continuarProcesoRecurrenciaWompiPDN, for cards, tokenizes the card
 * and creates a Wompi payment source. It then stores the token, marks the subscription transaction
 * approved, and inserts a new pending RECURRENTE transaction. Finally it charges through
 * crearWompiRecurrencia, waits, queries the result by reference, updates transactions, tokens and
 * client by status, and returns a redirect URL.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using MercadoPago.Client.Payment;
using MercadoPago.Client.Preference;
using MercadoPago.Config;
using MercadoPago.Resource.Payment;
using Newtonsoft.Json;
using System.Web.Services;
using System.Web.Script.Serialization;
using Solnotra.NorriVo.AppCode;
using System.Web.Services.Description;
using Solnotra.NorriVo.AppCode.Pagos;
using MercadoPago.Resource.Customer;
using MercadoPago.Client.Customer;
using MercadoPago.Client.Common;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using System.Threading;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Carries a client's plan and validity data as plain strings, except diasVigencia, which
        /// is an integer count of days.
        /// </summary>
        public class DatosFechas
        {
            public string cliente { get; set; }
            public string cc { get; set; }
            public string fechainicio { get; set; }
            public string fechafin { get; set; }
            public int diasVigencia { get; set; }
            public string diasvence { get; set; }
            public string plan { get; set; }
            public string codigoplan { get; set; }
            public string fact { get; set; }
            public string plantipodePlan { get; set; }
            public string plantiquetes { get; set; }
            public string plandias { get; set; }
        }

        /// <summary>
        /// Groups the commerce, payment and registration data with the flat fields a Wompi charge
        /// needs; total is kept as text rather than a number.
        /// </summary>
        public class DatosEnvioWompi
        {
            public eDataCommerce dataCommerce { get; set; }
            public DatosPago datosPago { get; set; }
            public eDatosRegistro datosRegistro { get; set; }
            public string urlRespuestaPago { get; set; }
            public string prefix { get; set; }
            public string total { get; set; }
            public string nombreCompleto { get; set; }
            public string identificacionCliente { get; set; }
            public string tipoDeIdentificacionCliente { get; set; }
            public string tokenContrato { get; set; }
        }

        /// <summary>
        /// Pairs the gateway URLs and the transaction reference and checkout id with the
        /// registration data they belong to.
        /// </summary>
        public class DatosPagoEnvio
        {
            public string url { get; set; }
            public string urlDatafast { get; set; }
            public string Referencia_tran { get; set; }
            public string CheckoutID { get; set; }
            public eDatosRegistro datosregistro { get; set; }
        }

        /// <summary>
        /// Holds the domain and page values, Mercado Pago credentials and payment data needed to
        /// start a Mercado Pago recurring payment.
        /// </summary>
        public class MercadoPagoEnvioRecurrencia
        {
            public string dominio { get; set; }
            public string autoregistro { get; set; }
            public string renueve { get; set; }
            public string urlRespuestaPago { get; set; }
            public string acces_token { get; set; }
            public string public_key { get; set; }
            public DatosPago datosPago { get; set; }
        }

        /// <summary>
        /// Wraps a Mercado Pago SDK PreferenceRequest together with the target URL, credentials and
        /// the registration data it was built for.
        /// </summary>
        public class MercadoPagoEnvio
        {
            public PreferenceRequest request { get; set; }
            public string url { get; set; }
            public string acces_token { get; set; }
            public string public_key { get; set; }
            public eDatosRegistro datosregistro { get; set; }
        }

        /// <summary>
        /// Card data for a Mercado Pago recurring charge; installments is nullable, so a missing
        /// value stays null instead of becoming 0.
        /// </summary>
        public class MercadoPagoRecurrencia
        {
            public string token { get; set; }
            public string payment_method_id { get; set; }
            public int? installments { get; set; }
            public string issuer_id { get; set; }
        }

        /// <summary>
        /// Request body for a Mercado Pago checkout API payment; transaction_amount is a double and
        /// payer nests the email and identification.
        /// </summary>
        public class DatosCheckoutApi
        {
            public string token { get; set; }
            public string issuer_id { get; set; }
            public string payment_method_id { get; set; }
            public double transaction_amount { get; set; }
            public int installments { get; set; }
            public string description { get; set; }
            public clspayer payer { get; set; }
        }

        /// <summary>
        /// Payer block of DatosCheckoutApi: an email plus a nested identification type and number.
        /// </summary>
        public class clspayer
        {
            public string email { get; set; }
            public clsidentification identification { get; set; }
        }

        /// <summary>
        /// Identification document of the payer, both the type and the number kept as strings.
        /// </summary>
        public class clsidentification
        {
            public string type { get; set; }
            public string number { get; set; }
        }

        /// <summary>
        /// Returns the Mercado Pago SDK Payment and CustomerCard resources together from one
        /// checkout call.
        /// </summary>
        public class RespuestaCheckoutApi
        {
            public Payment entidad { get; set; }
            public CustomerCard entidad_dos { get; set; }
        }

        public partial class DatosContinuarRecurrencia
        {
            /// <summary>
            /// Card holder name as typed in the form; sent unchanged to Wompi card tokenization.
            /// </summary>
            public string txtNombreTarjetaWompi { get; set; }
            /// <summary>
            /// Card number text; it goes only to tokenizarTarjetaCreditoWompi and is not written to
            /// PEL_Tokens, which keeps the gateway token id instead.
            /// </summary>
            public string txtNumeroTarjetaWompi { get; set; }
            /// <summary>
            /// Expiry month as the form's selected text, passed straight through to tokenization
            /// without parsing.
            /// </summary>
            public string ddlMesvencimientoTarjetaWMP { get; set; }
            /// <summary>
            /// Expiry year as the form's selected text, passed straight through to tokenization
            /// without parsing.
            /// </summary>
            public string ddlAniovencimientoTarjetaWMP { get; set; }
            /// <summary>
            /// Security code; like the card number it is used only for tokenization and not stored
            /// in the token row.
            /// </summary>
            public string txtCodigoSeguridadWompi { get; set; }
            /// <summary>
            /// Installment count as text; it goes through Convert.ToInt32 for tk_NumeroCuotas, so
            /// null becomes 0 and non-numeric text throws FormatException, and the raw text is also
            /// forwarded as the charge's cuotas.
            /// </summary>
            public string ddlNCuotasWMP { get; set; }
            /// <summary>
            /// Nequi phone account, used only on the NEQUI branch for phone tokenization.
            /// </summary>
            public string txtCuentaNequi { get; set; }
            /// <summary>
            /// Selects the flow by exact, case-sensitive match: "CARD" runs the full card flow,
            /// "NEQUI" only tokenizes the phone, and any other value throws.
            /// </summary>
            public string Tipo { get; set; }
        }

        /// <summary>
        /// Starts the Wompi charge for an already created transaction reference and returns
        /// whatever the Wompi helper reports. Only tipoPago equal to "CARD" uses the card call with
        /// tokenTarjeta, cuotas and tipoPago. Every other value, null included, goes to the Nequi
        /// call, which does not receive those three arguments. amount_in_cents must already be an
        /// integer string of cents.
        /// </summary>
        public static bool crearWompiRecurrencia(eDatosRegistro datosRegistro, string referencia, int automaticDebit, string tokenContrato, string tokenTarjeta, int payment_source_id, string amount_in_cents, string prefix, string currency, string cuotas, string tipoPago)
        {
            // The helper is built with the gym code from the registration data, unlike the
            // parameterless Wompi instance in DatosTarjetasWompiRecurrencias.
            Wompi wmp = new Wompi(datosRegistro.cdgimnasio);
            bool cobroCreado = false;
            if (tipoPago == "CARD")
            {
                cobroCreado = wmp.crearTransaccionCobroWompiTarjeta(datosRegistro, referencia, automaticDebit, tokenContrato, tokenTarjeta, payment_source_id, amount_in_cents, prefix, currency,cuotas,tipoPago);
                return cobroCreado;
            }
            else
            {
                cobroCreado = wmp.crearTransaccionCobroWompiNequi(datosRegistro, referencia, automaticDebit, tokenContrato, payment_source_id, amount_in_cents, prefix, currency);
                return cobroCreado;
            }
             
        }


        /// <summary>
        /// Reports the outcome of a Wompi recurring transaction to the page by reference. The
        /// transaction and its detail must both exist, and the client is found from the detail's
        /// identification. Approved and pending states go to their builders with the transaction's
        /// stored token and automaticDebit, rejected goes without them. Any other state, or a
        /// missing record, throws. referencia and dateInit are accepted but not read here.
        /// </summary>
        [WebMethod]
        public static eRespPago DatosTarjetasWompiRecurrencias(int cdgimnasio, int BranchID, string referenciaTranC, string referencia, int automaticDebit, string dateInit)
        {
            //Objetos
            PEL_TransaccionesBll bll = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion transaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle tranD = new PEL_TransaccionDetalle();
            string referenceTransc = referenciaTranC;
            // Uses the GetTransactionByReferenciaSIN_BIT lookup, not the
            // GetTransactionByReferencia lookup used by the continuation method below.
            transaccion = bll.GetTransactionByReferenciaSIN_BIT(referenceTransc, cdgimnasio);
            Wompi wm = new Wompi();
            // dr receives only the gym and branch codes and is not passed anywhere in this method.
            eDatosRegistro dr = new eDatosRegistro();
            dr.cdgimnasio = cdgimnasio;
            dr.idBranch = BranchID;
            //Variables
            string rSesiones = "";
            // The transaction check comes before the detail query, so a bad reference fails
            // without a second database call.
            if (transaccion == null) 
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // The detail row supplies det_strIdentificacion, the only key used to find the client.
            tranD = bll.GetTransactionDetalleByReferencia(referenceTransc, cdgimnasio);
            if (tranD == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            else
            {
                ///Cliente
                global::NorriVo.Core.DAL.gim_clientes cln = new global::NorriVo.Core.DAL.gim_clientes();
                ClientesBll blln = new ClientesBll(cdgimnasio);
                // Tries the identification lookup first and falls back to
                // GetClienteByIdentificacionStringYGym only when it returns null; the same
                // two-step lookup is repeated in the continuation method.
                cln = blln.GetClienteByIdentificacion(tranD.det_strIdentificacion, cdgimnasio);
                if (cln == null)
                {
                    cln = blln.GetClienteByIdentificacionStringYGym(tranD.det_strIdentificacion, cdgimnasio);
                }
                //Tranasccacion Exitosa
                if (cln != null)
                {
                    // States are compared as exact strings "APROBADA", "PENDIENTE" and
                    // "RECHAZADA", the same values the continuation method writes.
                    if (transaccion.tran_strEstado == "APROBADA")
                    {
                        return getAnswerPayApprovedWompi(transaccion, tranD, cln, transaccion.tran_strTokenUtilizado, automaticDebit);
                    }
                    //Tranasccación Pendiente
                    if (transaccion.tran_strEstado == "PENDIENTE")
                    {
                        return getAnswerPayPendingWompi(transaccion, tranD, cln, transaccion.tran_strTokenUtilizado, automaticDebit);
                    }
                    //Tranasccación Rechazada
                    if (transaccion.tran_strEstado == "RECHAZADA")
                    {
                        // The rejected builder takes no token or automaticDebit, since no debit is
                        // set up on that path.
                        return getAnswerPayRejectedWompi(transaccion, tranD, cln);
                    }
                    // Reached when the client exists but the state matches none of the three
                    // strings.
                    throw new Exception("No se encontro estado de la Transacción");
                }
                // Reached only when both client lookups return null.
                throw new Exception("No se encontro registro del cliente");
            }
        }


        /// <summary>
        /// Finishes a recurring Wompi registration from the card or Nequi data in continuarRec and
        /// returns the redirect URL with the new reference appended. For cards the steps must run
        /// in order. These are tokenize, create the payment source, store an inactive token,
        /// approve the subscription transaction, insert the pending recurring transaction, charge,
        /// wait, query and update by status. Each failed step throws with its own message. Steps
        /// that already succeeded, such as the token insert or subscription update, are not
        /// reversed here.
        /// </summary>
        [WebMethod]
        public static string continuarProcesoRecurrenciaWompiPDN(DatosContinuarRecurrencia continuarRec,
            eDatosRegistro datosRegistro, string amount_in_cents, string currency, string customer_email,
             string redirect_url, string reference, string full_name, string prefix, string tipoIdentificacion, string tokenContrato)
        {
            //codigo transaccion
            string tokenTransaccioNequi = "";
            string tokenTransaccioWompi = "";
            string fuentePagoWompi = "";
            RespuestaTokenizacionNumeroCelWompi rTNCelular = new RespuestaTokenizacionNumeroCelWompi();
            RespuestaTokenizacionTarjetaWompi rtb = new RespuestaTokenizacionTarjetaWompi();
            RespuestaFuenteDePagoTarjeta rstfP = new RespuestaFuenteDePagoTarjeta();
            RespuestaFuenteDePagoNequi rFPN = new RespuestaFuenteDePagoNequi();
            ///Instancias
            ///NorriVo
            Wompi wm = new Wompi(datosRegistro.cdgimnasio);
            string mensaje;
            Boolean swRes = false;
            string msgcustomer = "";
            string sjson = "";
            EntidadConsultaTransaccionWompi entidadDo = new EntidadConsultaTransaccionWompi();
            EntidadConsultaTokenCelWompi tc_json = new EntidadConsultaTokenCelWompi();


            ///Bll
            PEL_TransaccionesBll bllTran = new PEL_TransaccionesBll(datosRegistro.cdgimnasio);
            ///Dtos y Entidades
            global::NorriVo.Core.DAL.PEL_Transaccion transaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle tranDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle(); 

            // The subscription transaction's reference comes from continuarRec; the transaction
            // and its detail must both exist before any call to Wompi.
            string referenceTransc = continuarRec.referenciaTransaccionSubs;

            transaccion = bllTran.GetTransactionByReferencia(referenceTransc, datosRegistro.cdgimnasio);
            if (transaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            tranDetalle = bllTran.GetTransactionDetalleByReferencia(referenceTransc, datosRegistro.cdgimnasio);
            if (tranDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            // Exact match on "CARD"; only this branch creates transactions, charges and updates
            // the client.
            if(continuarRec.Tipo == "CARD")
            {
                
                // Sends the raw card data to Wompi and reads the token id from rtb.data.id; the
                // token id later keys PEL_Tokens and is stored on both transactions.
                rtb = wm.tokenizarTarjetaCreditoWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch, continuarRec.txtNumeroTarjetaWompi,
                    continuarRec.txtCodigoSeguridadWompi, continuarRec.ddlMesvencimientoTarjetaWMP,
                    continuarRec.ddlAniovencimientoTarjetaWMP, continuarRec.txtNombreTarjetaWompi);
                tokenTransaccioWompi = rtb.data.id;
                // A null or empty token id skips everything and throws the tokenization error at
                // the end of this branch.
                if(tokenTransaccioWompi != null && tokenTransaccioWompi != "")
                {
                    // Builds a Wompi payment source from the contract token, the card token and
                    // the customer email; only status "AVAILABLE" continues, and rstfP.data.id is
                    // reused both for the token row and for the charge.
                    rstfP = wm.crearFuentePagoWompiTarjeta(tokenContrato, datosRegistro.cdgimnasio, datosRegistro.idBranch, tokenTransaccioWompi, continuarRec.Tipo,customer_email);
                    fuentePagoWompi = rstfP.data.status;
                    if (fuentePagoWompi == "AVAILABLE")
                    {
                        //Actualizar la tabla de Tokens
                        global::NorriVo.Core.DAL.PEL_Tokens nuevoToken = new global::NorriVo.Core.DAL.PEL_Tokens();
                        global::NorriVo.Core.DAL.PEL_Tokens tokenDB = new global::NorriVo.Core.DAL.PEL_Tokens();
                        PEL_TokenBll tokenBll = new PEL_TokenBll();
                        // Each gateway token id may be stored only once: an existing row throws
                        // "already exists" and stops the flow before any transaction is touched.
                        tokenDB = tokenBll.GetTokenByIdToken(tokenTransaccioWompi);
                        if (tokenDB == null)
                        {
                            nuevoToken.cdgimnasio = datosRegistro.cdgimnasio;
                            nuevoToken.tk_Franquicia = rtb.data.brand;
                            nuevoToken.tk_Identificacion = datosRegistro.identifiClient;
                            nuevoToken.tk_NombreBanco = "";
                            // Throws FormatException if the installment text is not numeric, after
                            // the payment source has already been created at Wompi.
                            nuevoToken.tk_NumeroCuotas = Convert.ToInt32(continuarRec.ddlNCuotasWMP);
                            nuevoToken.tk_TokenId = tokenTransaccioWompi;
                            nuevoToken.tk_UltimosCuatro = "";
                            // The token starts inactive. It is switched by updateTokenEstado only
                            // after the charge comes back APPROVED or PENDING, and stays inactive
                            // on DECLINED, VOIDED or any other status.
                            nuevoToken.tk_Activa = false;
                            // The payment source id is stored as text here but passed as an int to
                            // crearWompiRecurrencia below.
                            nuevoToken.ID_FUENTE_DE_PAGO_WOMPI = rstfP.data.id.ToString();
                            nuevoToken.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;
                            // The movement log entry is written only when the token insert
                            // succeeds; a failed insert throws before the subscription transaction
                            // changes.
                            if (tokenBll.InsertToken(nuevoToken))
                            {
                                ///Log de Movimientos
                                global::NorriVo.Core.DAL.LogMovimientoDebitoAutomatico pp = new global::NorriVo.Core.DAL.LogMovimientoDebitoAutomatico();
                                global::NorriVo.Core.BLL.LogMovimientoDebitoAutomaticoBll jb = new global::NorriVo.Core.BLL.LogMovimientoDebitoAutomaticoBll();
                                pp.cdgimnasio = datosRegistro.cdgimnasio;
                                pp.IdentificacionCliente = datosRegistro.identifiClient;
                                pp.FechaCreacion = DateTime.Now;
                                pp.UsuarioCreacion = full_name;
                                pp.Descripcion = "Tokenizacion Wompi: " + tokenTransaccioWompi;
                                jb.Insert(pp);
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

                        ///Actualizar la Transacción de la Subscripción
                        transaccion.tran_strEstado = "APROBADA";
                        transaccion.tran_strReasonText = "Aprobada";
                        transaccion.tran_strReasonCode = "";
                        transaccion.tran_strTokenUtilizado = tokenTransaccioWompi;
                        transaccion.tran_LlaveMD5 = "";
                        // Must be set before the copy below, because newTransaccion.CodigoPasarela
                        // reads this updated value rather than the stored one.
                        transaccion.CodigoPasarela = "06";
                        // Also copied into newTransaccion.tran_intTransactionId, so both
                        // transactions carry 1 after this update.
                        transaccion.tran_intTransactionId = 1;
                        transaccion.tran_bitUsada = true;
                        // A failed update throws the SUBSCRIPCIÓN error and nothing new is
                        // inserted.
                        if (bllTran.updateTransaction(transaccion))
                        {
                            // The new reference is twelve digits of the current two-digit year,
                            // month, day, hour, minute and second, followed by the gym code and
                            // the client identification. The same client and gym within one second
                            // give the same text.
                            string referenciaTransaccion =
                             (DateTime.Now.ToString("yyMMddHHmmss")
                                 + datosRegistro.cdgimnasio + datosRegistro.identifiClient).ToString();
                            // The recurring transaction copies the subscription's gateway,
                            // account, card and session fields but starts PENDIENTE and unused
                            // until the Wompi status is known.
                            PEL_Transaccion newTransaccion = new PEL_Transaccion();
                            PEL_TransaccionDetalle newTransactionDetalle = new PEL_TransaccionDetalle();
                            newTransaccion.tran_strReferencia = referenciaTransaccion;
                            newTransaccion.tran_strTipoPago = "RECURRENTE";
                            newTransaccion.tran_dtmFecha = DateTime.Now;
                            newTransaccion.tran_strTokenUtilizado = tokenTransaccioWompi;
                            newTransaccion.ReferenceCollcet = "";
                            newTransaccion.AccountID = transaccion.AccountID;
                            newTransaccion.bits_replica = "111111111111111111111111111111";
                            newTransaccion.cdgimnasio = transaccion.cdgimnasio;
                            newTransaccion.CodigoPasarela = transaccion.CodigoPasarela;
                            newTransaccion.cokie = transaccion.cokie;
                            newTransaccion.LastDigits = transaccion.LastDigits;
                            newTransaccion.MerchantID = transaccion.MerchantID;
                            newTransaccion.MonthExpirate = transaccion.MonthExpirate;
                            newTransaccion.PaymentMethodID = transaccion.PaymentMethodID;
                            newTransaccion.Quote = transaccion.Quote;
                            // This second assignment replaces the empty ReferenceCollcet set a few
                            // lines earlier with the subscription's value.
                            newTransaccion.ReferenceCollcet = transaccion.ReferenceCollcet;
                            newTransaccion.sessionID = transaccion.sessionID;
                            newTransaccion.tran_bitUsada = false;
                            newTransaccion.tran_Identificador = transaccion.tran_Identificador;
                            newTransaccion.tran_intTransactionId = transaccion.tran_intTransactionId;
                            newTransaccion.tran_LlaveMD5 = "";
                            newTransaccion.tran_LlaveTransaccional = transaccion.tran_LlaveTransaccional;
                            newTransaccion.tran_modificado = 1;
                            newTransaccion.tran_PaymentGatewayId = transaccion.tran_PaymentGatewayId;
                            newTransaccion.tran_strAutorizacion_CUS = "";
                            // The franquicia code starts as the payment type ("CARD") and is
                            // replaced by the card brand from Wompi once the status query returns.
                            newTransaccion.tran_strCodigoFranquicia = continuarRec.Tipo;
                            newTransaccion.tran_strEstado = "PENDIENTE";
                            newTransaccion.tran_strMedioPago = "TC";
                            newTransaccion.tran_strNombreBanco = "";
                            newTransaccion.tran_strReasonCode = "";
                            newTransaccion.tran_strReasonText = "";
                            // Left empty here; after the query it is filled with the card brand,
                            // or empty when Wompi gives no brand.
                            newTransaccion.tran_strTipoMoneda = "";
                            newTransaccion.YearExpirate = transaccion.YearExpirate;
                            newTransaccion.strTransactionId = transaccion.strTransactionId;
                            //Transaccion Detalle
                            newTransactionDetalle.FK_strReferencia = referenciaTransaccion;
                            newTransactionDetalle.bits_replica = "111111111111111111111111111111";
                            newTransactionDetalle.cdgimnasio = tranDetalle.cdgimnasio;
                            newTransactionDetalle.det_dcmCommissionValueDA_CI = tranDetalle.det_dcmCommissionValueDA_CI;
                            newTransactionDetalle.det_dcmCommissionValueDA_SI = tranDetalle.det_dcmCommissionValueDA_SI;
                            newTransactionDetalle.det_dcmValorAdi_CI = tranDetalle.det_dcmValorAdi_CI;
                            newTransactionDetalle.det_dcmValorAdi_SI = tranDetalle.det_dcmValorAdi_SI;
                            newTransactionDetalle.det_dcmValorAdmin_CI = tranDetalle.det_dcmValorAdmin_CI;
                            newTransactionDetalle.det_dcmValorAdmin_SI = tranDetalle.det_dcmValorAdmin_SI;
                            newTransactionDetalle.det_dcmValor_CI = tranDetalle.det_dcmValor_CI;
                            newTransactionDetalle.det_dcmValor_SI = tranDetalle.det_dcmValor_SI;
                            newTransactionDetalle.det_dtmFechaInicio = tranDetalle.det_dtmFechaInicio;
                            newTransactionDetalle.det_intAdminCashingId = tranDetalle.det_intAdminCashingId;
                            newTransactionDetalle.det_intIdPlan = tranDetalle.det_intIdPlan;
                            newTransactionDetalle.det_intIdSucursal = tranDetalle.det_intIdSucursal;
                            newTransactionDetalle.det_modificado = 1;
                            newTransactionDetalle.det_strCodigoConvenio = tranDetalle.det_strCodigoConvenio;
                            newTransactionDetalle.det_strCodigoPromoActividad = tranDetalle.det_strCodigoPromoActividad;
                            newTransactionDetalle.det_strCodigoReferido = tranDetalle.det_strCodigoReferido;
                            newTransactionDetalle.det_strCorreoMembresia = tranDetalle.det_strCorreoMembresia;
                            newTransactionDetalle.det_strIdentificacion = tranDetalle.det_strIdentificacion;
                            newTransactionDetalle.det_strIdentificacionMemb = tranDetalle.det_strIdentificacionMemb;
                            newTransactionDetalle.det_strNombrePlan = tranDetalle.det_strNombrePlan;
                            newTransactionDetalle.det_strNombreSucursal = tranDetalle.det_strNombreSucursal;
                            newTransactionDetalle.det_strTipoCompra = "PROCESO DE REGISTRO";
                            // Both rows are inserted in one call; if that fails nothing is charged
                            // and the insert error is thrown.
                            if (bllTran.InsertTransaction(newTransaccion, newTransactionDetalle))
                            {
                                // The amount in cents is det_dcmValor_CI times 100, rounded with
                                // halves away from zero and printed without decimals; for example
                                // 45000.5 becomes "4500050". automaticDebit is passed as 2 and the
                                // payment source id from rstfP links the charge to the card.
                                swRes = crearWompiRecurrencia(datosRegistro, referenciaTransaccion, 2, tokenContrato, tokenTransaccioWompi,
                                    rstfP.data.id, Math.Round(newTransactionDetalle.det_dcmValor_CI * 100, MidpointRounding.AwayFromZero).ToString("0"), prefix, currency, continuarRec.ddlNCuotasWMP,continuarRec.Tipo);
                                // Blocks the request thread for five seconds before querying, so
                                // the status read next is whatever Wompi has recorded for the
                                // reference at that moment.
                                Thread.Sleep(5000);
                                if (swRes)
                                {
                                    // The query returns the raw JSON text; only the first element
                                    // of data is examined, and the raw text is also kept for the
                                    // error branch's reason.
                                    string httpCode = wm.consultaTransaccionReferencia(referenciaTransaccion, datosRegistro);
                                    entidadDo = JsonConvert.DeserializeObject<EntidadConsultaTransaccionWompi>(httpCode);
                                    // Wompi status strings are matched exactly: APPROVED, PENDING,
                                    // DECLINED, VOIDED, with any other value falling to the last
                                    // branch.
                                    if (entidadDo.data[0].status == "APPROVED")
                                    {
                                        //Actualizar la tabla Tokens
                                        global::NorriVo.Core.DAL.PEL_Tokens oldTokenPDN = new global::NorriVo.Core.DAL.PEL_Tokens();
                                        // Looks up the inactive token matching the row inserted
                                        // above and activates it with updateTokenEstado; no row
                                        // found leaves it untouched without error.
                                        oldTokenPDN = tokenBll.GetTokenByIdTokenINACTIVO(nuevoToken);
                                        if (oldTokenPDN != null)
                                        {
                                            tokenBll.updateTokenEstado(oldTokenPDN);
                                        }

                                        int resdad = 0;
                                        // saveAutomaticDebitWompi must return a positive id, which
                                        // is then written to the new detail through
                                        // updateAutomaticDebit; zero or less throws before the
                                        // transaction is approved.
                                        resdad = saveAutomaticDebitWompi(referenciaTransaccion, datosRegistro.cdgimnasio, tokenTransaccioWompi);
                                        if (resdad > 0)
                                        {
                                            updateAutomaticDebit(newTransactionDetalle, resdad);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                        }
                                        //Update transaccion
                                        newTransaccion.tran_strEstado = "APROBADA";
                                        newTransaccion.tran_strReasonCode = entidadDo.data[0].id;
                                        newTransaccion.tran_strReasonText = entidadDo.data[0].status;
                                        // tran_strTipoMoneda gets the card brand, or "" when it is
                                        // null, while tran_strCodigoFranquicia takes the brand as
                                        // is, even null.
                                        newTransaccion.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                        newTransaccion.tran_strCodigoFranquicia = entidadDo.data[0].payment_method.extra.brand;
                                        newTransaccion.tran_strAutorizacion_CUS = entidadDo.data[0].id;
                                        if (bllTran.updateTransaction(newTransaccion))
                                        {
                                            // An invoice is generated only on the APPROVED path,
                                            // after the transaction update succeeds.
                                            if (generateInvoice(referenciaTransaccion, datosRegistro.cdgimnasio))
                                            {

                                                global::NorriVo.Core.DAL.gim_clientes clnte = new global::NorriVo.Core.DAL.gim_clientes();
                                                ClientesBll bllc = new ClientesBll(datosRegistro.cdgimnasio);
                                                // Same two-step client lookup as the status method.
                                                // If both lookups return null, setting cli_estado
                                                // fails with NullReferenceException rather than a
                                                // custom message.
                                                clnte = bllc.GetClienteByIdentificacion(tranDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                if (clnte == null)
                                                {
                                                    clnte = bllc.GetClienteByIdentificacionStringYGym(tranDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                }

                                                // The client is activated only after payment,
                                                // invoice and transaction updates all succeed.
                                                clnte.cli_estado = true;
                                                if (bllc.UpdateCliente(clnte))
                                                {


                                                    //Ok
                                                    sjson = redirect_url + "&refTranWMP=" + referenciaTransaccion;
                                                    return sjson;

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
                                    else if (entidadDo.data[0].status == "PENDING")
                                    {
                                        //Actualizar la tabla Tokens
                                        global::NorriVo.Core.DAL.PEL_Tokens oldTokenPDN = new global::NorriVo.Core.DAL.PEL_Tokens();
                                        oldTokenPDN = tokenBll.GetTokenByIdTokenINACTIVO(nuevoToken);
                                        if (oldTokenPDN != null)
                                        {
                                            tokenBll.updateTokenEstado(oldTokenPDN);
                                        }
                                        newTransaccion.tran_strEstado = "PENDIENTE";
                                        newTransaccion.tran_strReasonCode = entidadDo.data[0].id;
                                        newTransaccion.tran_strReasonText = entidadDo.data[0].status;
                                        newTransaccion.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                        newTransaccion.tran_strCodigoFranquicia = entidadDo.data[0].payment_method.extra.brand;
                                        newTransaccion.tran_strAutorizacion_CUS = entidadDo.data[0].id;
                                        if (bllTran.updateTransaction(newTransaccion))
                                        {
                                            global::NorriVo.Core.DAL.gim_clientes clnte = new global::NorriVo.Core.DAL.gim_clientes();
                                            ClientesBll bllc = new ClientesBll(datosRegistro.cdgimnasio);
                                            clnte = bllc.GetClienteByIdentificacion(tranDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            if (clnte == null)
                                            {
                                                clnte = bllc.GetClienteByIdentificacionStringYGym(tranDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            }

                                            clnte.cli_estado = true;
                                            if (bllc.UpdateCliente(clnte))
                                            {


                                                //Ok
                                                sjson = redirect_url + "&refTranWMP=" + referenciaTransaccion;
                                                return sjson;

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
                                    else if (entidadDo.data[0].status == "DECLINED")
                                    {
                                        PEL_Transaccion tr = new PEL_Transaccion();
                                        tr = bllTran.GetTransactionByReferenciaBIT_EN_TRUE(transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (tr != null)
                                        {
                                            tr.tran_strEstado = "RECHAZADA";
                                            tr.tran_strReasonText = "Rechazada";
                                            tr.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                            tr.tran_bitUsada = true;

                                            if (bllTran.updateTransaction(tr))
                                            {

                                                // The recurring transaction is reloaded from the
                                                // database rather than reusing newTransaccion.
                                                PEL_Transaccion tr2 = new PEL_Transaccion();
                                                tr2 = bllTran.GetTransactionByReferencia(referenciaTransaccion, datosRegistro.cdgimnasio);
                                                if (tr2 != null)
                                                {
                                                    tr2.tran_strEstado = "RECHAZADA";
                                                    tr2.tran_strReasonText = "Rechazada";
                                                    tr2.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                                    tr2.tran_strCodigoFranquicia = entidadDo.data[0].payment_method.extra.brand;

                                                    if (bllTran.updateTransaction(tr2))
                                                    {
                                                        sjson = redirect_url + "&refTranWMP=" + referenciaTransaccion;
                                                        return sjson;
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
                                    else if (entidadDo.data[0].status == "VOIDED")
                                    {
                                        PEL_Transaccion tr = new PEL_Transaccion();
                                        tr = bllTran.GetTransactionByReferenciaBIT_EN_TRUE(transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (tr != null)
                                        {
                                            tr.tran_strEstado = "RECHAZADA";
                                            tr.tran_strReasonText = "VOIDED";
                                            tr.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                            tr.tran_bitUsada = true;

                                            if (bllTran.updateTransaction(tr))
                                            {

                                                PEL_Transaccion tr2 = new PEL_Transaccion();
                                                tr2 = bllTran.GetTransactionByReferencia(referenciaTransaccion, datosRegistro.cdgimnasio);
                                                if (tr2 != null)
                                                {
                                                    tr2.tran_strEstado = "RECHAZADA";
                                                    tr2.tran_strReasonText = "Rechazada";
                                                    tr2.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                                    tr2.tran_strCodigoFranquicia = entidadDo.data[0].payment_method.extra.brand;

                                                    if (bllTran.updateTransaction(tr2))
                                                    {
                                                        sjson = redirect_url + "&refTranWMP=" + referenciaTransaccion;
                                                        return sjson;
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
                                    else//ERROR
                                    {
                                        PEL_Transaccion tr = new PEL_Transaccion();
                                        tr = bllTran.GetTransactionByReferenciaBIT_EN_TRUE(transaccion.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (tr != null)
                                        {
                                            tr.tran_strEstado = "RECHAZADA";
                                            tr.tran_strReasonText = "ERROR: " + httpCode;
                                            tr.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                            tr.tran_bitUsada = true;
                                            if (bllTran.updateTransaction(tr))
                                            {
                                                PEL_Transaccion tr2 = new PEL_Transaccion();
                                                tr2 = bllTran.GetTransactionByReferencia(referenciaTransaccion, datosRegistro.cdgimnasio);
                                                if (tr2 != null)
                                                {
                                                    tr2.tran_strEstado = "RECHAZADA";
                                                    tr2.tran_strReasonText = "Rechazada";
                                                    tr2.tran_strTipoMoneda = entidadDo.data[0].payment_method.extra.brand == null ? "" : entidadDo.data[0].payment_method.extra.brand;
                                                    tr2.tran_strCodigoFranquicia = entidadDo.data[0].payment_method.extra.brand;

                                                    if (bllTran.updateTransaction(tr2))
                                                    {
                                                        sjson = redirect_url + "&refTranWMP=" + referenciaTransaccion;
                                                        return sjson;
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
                                    // Reached when crearWompiRecurrencia returns false; the
                                    // subscription already shows APROBADA and the recurring
                                    // transaction stays PENDIENTE.
                                    throw new Exception("No hubo respuesta al crear la Transacción de cobro en la API de Wompi");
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
                        // Both branches throw the same message, whether the source status was
                        // missing or was some other value than AVAILABLE.
                        if(fuentePagoWompi == null || fuentePagoWompi == "")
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
                    throw new Exception("No se pudo Tokenizar la tarjeta de Crédito del cliente");
                }
            }
            else if(continuarRec.Tipo == "NEQUI")
            {
                rTNCelular = wm.tokenizarNumeroCelularWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch, continuarRec.txtCuentaNequi);
                tokenTransaccioNequi = rTNCelular.data.id;
                if (rTNCelular != null)
                {
                    return null;
                }
                else
                {
                    throw new Exception("No se pudo Tokenizar el número de Ceulular del cliente");
                }
            }
            else
            {
                // Any Tipo other than "CARD" or "NEQUI", null included, ends here without calling
                // Wompi.
                throw new Exception("Solo hay pagos recurrentes con Wompi usando Trajetas de Crédito o NEQUI");
            }

        }

    }
}
