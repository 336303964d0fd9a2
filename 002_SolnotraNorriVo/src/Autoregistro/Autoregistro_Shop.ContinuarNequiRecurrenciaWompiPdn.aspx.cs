/*
 * Continues a Nequi sign-up that uses recurring billing through the Wompi gateway. It starts from
 * the reference of an existing subscription transaction and a tokenized phone number. It confirms
 * the phone token is approved, creates a Nequi payment source, stores the token, marks the
 * subscription transaction approved, and inserts a new recurring charge transaction with its
 * detail. It then asks Wompi to charge that recurrence, waits, and reads the charge status by
 * reference. Depending on that status, it registers the automatic debit, issues the invoice and
 * activates the client, or it marks both transactions rejected. Every path either returns the
 * redirect URL carrying the new reference or throws an Exception, and nothing in this method
 * reverses earlier writes when a later step throws.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Services;
using static System.Net.WebRequestMethods;
using System.Net.Http.Headers;
using System.Net;
using System.Security.Cryptography;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {

        /// <summary>
        /// Static page method, so it shares no instance state with the page. All state lives in
        /// locals and in the records read and written through the BLL objects. On success it
        /// returns redirect_url with "&amp;refTranWMP=" and the new recurring reference appended.
        /// That happens for every final gateway status (APPROVED, PENDING, DECLINED, VOIDED or any
        /// other). Every other outcome is a thrown Exception whose message names the failing step.
        /// </summary>
        [WebMethod]
        public static string continuarNequiRecurrenciaWompi_pdn(DatosContinuarRecurrencia continuarRec, eDatosRegistro datosRegistro, string amount_in_cents, string currency, string customer_email, string redirect_url, string reference, string full_name, string prefix, string tipoIdentificacion, string tokenContrato, string numeroCelTokenizadoNEQUI_pdn)
        {
            // Holds the payment source status. Only "AVAILABLE" lets the flow continue past the
            // source creation.
            string StatusFuenteDePagoNequi = "";
            string respuestaEstadoTokenNEQUI = "";
            // Ends up holding the raw JSON returned by the transaction lookup by reference, which
            // is deserialized right after it is filled.
            string respuestaCreacionFuente = "";
            string redirectResultado = "";
            string numeroCelTokenizado = "";
            numeroCelTokenizado = numeroCelTokenizadoNEQUI_pdn;
            // Result of crearWompiRecurrencia. False sends the flow to the exception saying Wompi
            // gave no answer.
            bool bitResultado = false;

            // These three objects are placeholders. Each is replaced by a deserialized or returned
            // value before any of its fields is read.
            EntidadConsultaTokenCelWompi objTokenizacionCel = new EntidadConsultaTokenCelWompi();
            RespuestaFuenteDePagoNequi objRespuestaSourcesNequi = new RespuestaFuenteDePagoNequi();
            EntidadConsultaTransaccionWompi objWompiGatewayTransaction = new EntidadConsultaTransaccionWompi();

            // Every transaction lookup, update and insert in this method goes through this one
            // instance, built for the gym code in datosRegistro.cdgimnasio.
            PEL_TransaccionesBll debitoAutomaticoBLL = new PEL_TransaccionesBll(datosRegistro.cdgimnasio);
            PEL_Transaccion objPeltransaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle objPeltransaccionDetalle = new PEL_TransaccionDetalle();

            // Reference of the subscription transaction sent by the caller. It selects the header
            // and detail rows loaded next. The rejection branches use that header's stored
            // reference to reload it.
            var refSube = continuarRec.referenciaTransaccionSubs;

            // The header and the detail of the subscription transaction must both exist before any
            // gateway call. Either one missing throws with the same message, so the message alone
            // does not tell which lookup failed.
            objPeltransaccion = debitoAutomaticoBLL.GetTransactionByReferencia(refSube, datosRegistro.cdgimnasio);
            if (objPeltransaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // This detail supplies the plan, branch, identification and amounts copied into the
            // new recurring detail. That includes det_dcmValor_CI, from which the charged amount
            // is derived.
            objPeltransaccionDetalle = debitoAutomaticoBLL.GetTransactionDetalleByReferencia(refSube, datosRegistro.cdgimnasio);
            if (objPeltransaccionDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // One gateway object, built for the gym, serves the token status query, the payment
            // source creation and the transaction lookup.
            Wompi objWompiGateway = new Wompi(datosRegistro.cdgimnasio);

            // Returns the token status as raw JSON. A null or empty answer skips everything and
            // ends in the exception at the bottom of the method.
            respuestaEstadoTokenNEQUI = objWompiGateway.getStatusNumeroCelTokenizado(datosRegistro.cdgimnasio, datosRegistro.idBranch, numeroCelTokenizado);

            if (respuestaEstadoTokenNEQUI != null && respuestaEstadoTokenNEQUI != "")
            {
                objTokenizacionCel = JsonConvert.DeserializeObject<EntidadConsultaTokenCelWompi>(respuestaEstadoTokenNEQUI);

                // Only APPROVED continues. PENDING throws a message telling the customer that
                // approval in Nequi is still awaited. Any other status throws as a failed phone
                // token.
                if (objTokenizacionCel.data.status == "APPROVED")
                {

                    // Creates the Nequi payment source from the acceptance token, phone token,
                    // payment type and email. Its id is stored on the local token row and passed
                    // to crearWompiRecurrencia.
                    objRespuestaSourcesNequi = objWompiGateway.crearFuentePagoWompiNequi(tokenContrato, datosRegistro.cdgimnasio, datosRegistro.idBranch, numeroCelTokenizado, continuarRec.Tipo, customer_email);
                    StatusFuenteDePagoNequi = objRespuestaSourcesNequi.data.status;

                    // Any source status other than AVAILABLE throws before anything has been
                    // written.
                    if (StatusFuenteDePagoNequi == "AVAILABLE")
                    {

                        PEL_Tokens objtoken = new PEL_Tokens();
                        PEL_Tokens objTokensConsulta = new PEL_Tokens();
                        PEL_TokenBll tokenBLL = new PEL_TokenBll();

                        // The phone token must be new. If a row with this token id already exists,
                        // the method throws and no transaction row is touched.
                        objTokensConsulta = tokenBLL.GetTokenByIdToken(numeroCelTokenizado);

                        if (objTokensConsulta == null)
                        {
                            // The token row keeps the Wompi payment source id and the payment
                            // type. It is inserted with tk_Activa false, one installment, and
                            // empty bank and last-four fields. The same object is used later as
                            // the key to find this still-inactive row.
                            objtoken.cdgimnasio = datosRegistro.cdgimnasio;
                            objtoken.tk_Franquicia = "NEQUI";
                            objtoken.tk_Identificacion = datosRegistro.identifiClient;
                            objtoken.tk_NombreBanco = "";
                            objtoken.tk_NumeroCuotas = 1;
                            objtoken.tk_TokenId = numeroCelTokenizado;
                            objtoken.tk_UltimosCuatro = "";
                            objtoken.tk_Activa = false;
                            objtoken.ID_FUENTE_DE_PAGO_WOMPI = objRespuestaSourcesNequi.data.id.ToString();
                            objtoken.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;

                            // A failed insert throws. A successful one writes a log entry for the
                            // tokenization, stamped with local time and with full_name as creator.
                            if (tokenBLL.InsertToken(objtoken))
                            {
                                LogMovimientoDebitoAutomatico objLog = new LogMovimientoDebitoAutomatico();
                                LogMovimientoDebitoAutomaticoBll logDebitoBLL = new LogMovimientoDebitoAutomaticoBll();
                                objLog.cdgimnasio = datosRegistro.cdgimnasio;
                                objLog.IdentificacionCliente = datosRegistro.identifiClient;
                                objLog.FechaCreacion = DateTime.Now;
                                objLog.UsuarioCreacion = full_name;
                                objLog.Descripcion = "Tokenizacion Wompi con Nequi: " + numeroCelTokenizado;
                                logDebitoBLL.Insert(objLog);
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

                        // Marks the subscription transaction approved and used, with the phone
                        // token as the token used. This happens before the recurring charge is
                        // attempted. The rejection branches later reload this row and overwrite it
                        // as rejected.
                        objPeltransaccion.tran_strEstado = "APROBADA";
                        objPeltransaccion.tran_strReasonText = "Aprobada";
                        objPeltransaccion.tran_strReasonCode = "";
                        objPeltransaccion.tran_strTokenUtilizado = numeroCelTokenizado;
                        objPeltransaccion.tran_LlaveMD5 = "";
                        objPeltransaccion.CodigoPasarela = "06";
                        objPeltransaccion.tran_intTransactionId = 1;
                        objPeltransaccion.tran_bitUsada = true;


                        // The recurring transaction is created only when this update succeeds. A
                        // failed update throws the SUBSCRIPCIÓN error further down.
                        if (debitoAutomaticoBLL.updateTransaction(objPeltransaccion))
                        {
                            // The new reference is twelve digits of local time in yyMMddHHmmss,
                            // followed by the gym code and the client identification with no
                            // separator. With gym code "12" and identification "1000", it is those
                            // twelve digits followed by "121000". Two calls in the same second for
                            // the same gym and client therefore produce the same reference.
                            var referencia = DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio + datosRegistro.identifiClient;
                            referencia = referencia.ToString();
                            #region PEL_Transaccion_Insert

                            PEL_Transaccion objPel_Transacccion = new PEL_Transaccion();
                            PEL_TransaccionDetalle objPel_TransacccionDetalle = new PEL_TransaccionDetalle();


                            #region PEL_Transaccion_Insert

                            // The recurring header gets the new reference, type RECURRENTE, the
                            // current time and the phone token. Most remaining fields are copied
                            // from the subscription header; a few get fixed or empty values.
                            objPel_Transacccion.tran_strReferencia = referencia;
                            objPel_Transacccion.tran_strTipoPago = "RECURRENTE";
                            objPel_Transacccion.tran_dtmFecha = DateTime.Now;
                            objPel_Transacccion.tran_strTokenUtilizado = numeroCelTokenizado;
                            objPel_Transacccion.ReferenceCollcet = "";
                            #endregion

                            #region Cliente y gimnasio
                            // Account, gym, gateway, session and card fields are copied as they
                            // stand on the subscription row.
                            objPel_Transacccion.AccountID = objPeltransaccion.AccountID;
                            objPel_Transacccion.bits_replica = "111111111111111111111111111111";
                            objPel_Transacccion.cdgimnasio = objPeltransaccion.cdgimnasio;
                            #endregion

                            #region Pasarela
                            objPel_Transacccion.CodigoPasarela = objPeltransaccion.CodigoPasarela;
                            objPel_Transacccion.cokie = objPeltransaccion.cokie;
                            #endregion

                            #region Tarjeta
                            objPel_Transacccion.LastDigits = objPeltransaccion.LastDigits;
                            objPel_Transacccion.MerchantID = objPeltransaccion.MerchantID;
                            objPel_Transacccion.MonthExpirate = objPeltransaccion.MonthExpirate;
                            objPel_Transacccion.PaymentMethodID = objPeltransaccion.PaymentMethodID;
                            objPel_Transacccion.Quote = objPeltransaccion.Quote;
                            objPel_Transacccion.ReferenceCollcet = objPeltransaccion.ReferenceCollcet;
                            #endregion

                            objPel_Transacccion.sessionID = objPeltransaccion.sessionID;
                            // The subscription row was set to used, but the new row starts unused
                            // and PENDIENTE. Only the gateway result later moves it to APROBADA,
                            // PENDIENTE again, or RECHAZADA.
                            objPel_Transacccion.tran_bitUsada = false;
                            objPel_Transacccion.tran_Identificador = objPeltransaccion.tran_Identificador;
                            objPel_Transacccion.tran_intTransactionId = objPeltransaccion.tran_intTransactionId;
                            objPel_Transacccion.tran_LlaveMD5 = "";
                            objPel_Transacccion.tran_LlaveTransaccional = objPeltransaccion.tran_LlaveTransaccional;
                            objPel_Transacccion.tran_modificado = 1;
                            objPel_Transacccion.tran_PaymentGatewayId = objPeltransaccion.tran_PaymentGatewayId;
                            objPel_Transacccion.tran_strAutorizacion_CUS = "";
                            objPel_Transacccion.tran_strCodigoFranquicia = "NEQUI";
                            objPel_Transacccion.tran_strEstado = "PENDIENTE";
                            objPel_Transacccion.tran_strMedioPago = "TC";
                            objPel_Transacccion.tran_strNombreBanco = "";
                            // Reason code and text copy what was just written to the subscription
                            // row, that is "" and "Aprobada", until a gateway result replaces
                            // them.
                            objPel_Transacccion.tran_strReasonCode = objPeltransaccion.tran_strReasonCode;
                            objPel_Transacccion.tran_strReasonText = objPeltransaccion.tran_strReasonText;
                            objPel_Transacccion.tran_strTipoMoneda = "";
                            objPel_Transacccion.YearExpirate = objPeltransaccion.YearExpirate;
                            objPel_Transacccion.strTransactionId = objPeltransaccion.strTransactionId;
                            #endregion

                            #region PEL_TransaccionDetalle_Insert
                            // The detail is tied to the new header only by FK_strReferencia, so it
                            // must carry the same reference string built above.
                            objPel_TransacccionDetalle.FK_strReferencia = referencia;
                            objPel_TransacccionDetalle.bits_replica = "111111111111111111111111111111";
                            #region Cliente y gimnasio
                            objPel_TransacccionDetalle.cdgimnasio = objPeltransaccionDetalle.cdgimnasio;
                            #endregion

                            #region Valor del plan, iva y comision
                            // All amounts, with and without tax, and the start date come unchanged
                            // from the subscription detail.
                            objPel_TransacccionDetalle.det_dcmCommissionValueDA_CI = objPeltransaccionDetalle.det_dcmCommissionValueDA_CI;
                            objPel_TransacccionDetalle.det_dcmCommissionValueDA_SI = objPeltransaccionDetalle.det_dcmCommissionValueDA_SI;
                            objPel_TransacccionDetalle.det_dcmValorAdi_CI = objPeltransaccionDetalle.det_dcmValorAdi_CI;
                            objPel_TransacccionDetalle.det_dcmValorAdi_SI = objPeltransaccionDetalle.det_dcmValorAdi_SI;
                            objPel_TransacccionDetalle.det_dcmValorAdmin_CI = objPeltransaccionDetalle.det_dcmValorAdmin_CI;
                            objPel_TransacccionDetalle.det_dcmValorAdmin_SI = objPeltransaccionDetalle.det_dcmValorAdmin_SI;
                            objPel_TransacccionDetalle.det_dcmValor_CI = objPeltransaccionDetalle.det_dcmValor_CI;
                            objPel_TransacccionDetalle.det_dcmValor_SI = objPeltransaccionDetalle.det_dcmValor_SI;
                            objPel_TransacccionDetalle.det_dtmFechaInicio = objPeltransaccionDetalle.det_dtmFechaInicio;
                            #endregion

                            #region Administrador , resolución y fehca caducidad
                            // Cashier, plan and branch ids are copied too, so the recurring charge
                            // stays linked to the same plan and branch as the subscription.
                            objPel_TransacccionDetalle.det_intAdminCashingId = objPeltransaccionDetalle.det_intAdminCashingId;
                            objPel_TransacccionDetalle.det_intIdPlan = objPeltransaccionDetalle.det_intIdPlan;
                            objPel_TransacccionDetalle.det_intIdSucursal = objPeltransaccionDetalle.det_intIdSucursal;
                            objPel_TransacccionDetalle.det_modificado = 1;
                            #endregion

                            #region Codigos Aplicados
                            objPel_TransacccionDetalle.det_strCodigoConvenio = objPeltransaccionDetalle.det_strCodigoConvenio;
                            objPel_TransacccionDetalle.det_strCodigoPromoActividad = objPeltransaccionDetalle.det_strCodigoPromoActividad;
                            objPel_TransacccionDetalle.det_strCodigoReferido = objPeltransaccionDetalle.det_strCodigoReferido;
                            #endregion

                            #region Correo sucursal
                            objPel_TransacccionDetalle.det_strCorreoMembresia = objPeltransaccionDetalle.det_strCorreoMembresia;
                            objPel_TransacccionDetalle.det_strIdentificacion = objPeltransaccionDetalle.det_strIdentificacion;
                            objPel_TransacccionDetalle.det_strIdentificacionMemb = objPeltransaccionDetalle.det_strIdentificacionMemb;
                            objPel_TransacccionDetalle.det_strNombrePlan = objPeltransaccionDetalle.det_strNombrePlan;
                            objPel_TransacccionDetalle.det_strNombreSucursal = objPeltransaccionDetalle.det_strNombreSucursal;
                            #endregion

                            #region Tipo de Compra
                            // Among the copied detail fields, only the purchase type gets a fixed
                            // value here.
                            objPel_TransacccionDetalle.det_strTipoCompra = "PROCESO DE REGISTRO";
                            #endregion
                            #endregion


                            // Header and detail are inserted through one call. A false result
                            // throws "Ocurrio un error al Crear la Transacción RECURRENTE".
                            if (debitoAutomaticoBLL.InsertTransaction(objPel_Transacccion, objPel_TransacccionDetalle))
                            {
                                // The amount in cents is det_dcmValor_CI times 100, rounded half
                                // away from zero and formatted without decimals. For example,
                                // 45000.505 gives 4500050.5, which rounds to 4500051 and is sent
                                // as "4500051". The source id, acceptance token, prefix, currency,
                                // installments and payment type from continuarRec also go into the
                                // recurrence.
                                bitResultado = crearWompiRecurrencia(datosRegistro, referencia, 2, tokenContrato, "", objRespuestaSourcesNequi.data.id, Math.Round(objPel_TransacccionDetalle.det_dcmValor_CI * 100, MidpointRounding.AwayFromZero).ToString("0"), prefix, currency, continuarRec.ddlNCuotasWMP, continuarRec.Tipo);

                                // Blocks the request thread for five seconds between creating the
                                // charge and reading its status. Every call that reaches this
                                // point lasts at least that long.
                                System.Threading.Thread.Sleep(5000);

                                if (bitResultado)
                                {
                                    // Looks the charge up by the new reference and deserializes
                                    // the JSON. Every branch below reads only the first entry of
                                    // data, and indexing an empty result throws here.
                                    respuestaCreacionFuente = objWompiGateway.consultaTransaccionReferencia(referencia, datosRegistro);
                                    objWompiGatewayTransaction = JsonConvert.DeserializeObject<EntidadConsultaTransaccionWompi>(respuestaCreacionFuente);

                                    // APPROVED is the only status that creates the automatic debit
                                    // and the invoice.
                                    if (objWompiGatewayTransaction.data[0].status == "APPROVED")
                                    {
                                        #region eliminar token temp Insert

                                        // Uses the token object built at insertion as the key to
                                        // find the still-inactive token row. When found, the row
                                        // is passed to updateTokenEstado; when not found, nothing
                                        // happens.
                                        PEL_Tokens objTokenDelete = new PEL_Tokens();

                                        objTokenDelete = tokenBLL.GetTokenByIdTokenINACTIVO(objtoken);
                                        if (objTokenDelete != null)
                                        {
                                            tokenBLL.updateTokenEstado(objTokenDelete);
                                        }
                                        #endregion
                                        //----------se crea el debito automatico-----
                                        int idActualizar = 0;

                                        // saveAutomaticDebitWompi returns the id of the automatic
                                        // debit it stores for this reference and phone token. Zero
                                        // or less throws. A positive id is passed, together with
                                        // the new detail, to updateAutomaticDebit.
                                        idActualizar = saveAutomaticDebitWompi(referencia, datosRegistro.cdgimnasio, numeroCelTokenizado);

                                        if (idActualizar > 0)
                                        {
                                            updateAutomaticDebit(objPel_TransacccionDetalle, idActualizar);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                        }

                                        // The gateway transaction id becomes both the reason code
                                        // and the authorization, and the gateway status becomes
                                        // the reason text. A null currency is stored as an empty
                                        // string.
                                        objPel_Transacccion.tran_strEstado = "APROBADA";
                                        objPel_Transacccion.tran_strReasonCode = objWompiGatewayTransaction.data[0].id;
                                        objPel_Transacccion.tran_strReasonText = objWompiGatewayTransaction.data[0].status;
                                        objPel_Transacccion.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].currency == null ? "" : objWompiGatewayTransaction.data[0].currency;
                                        objPel_Transacccion.tran_strCodigoFranquicia = "NEQUI";
                                        objPel_Transacccion.tran_strAutorizacion_CUS = objWompiGatewayTransaction.data[0].id;

                                        if (debitoAutomaticoBLL.updateTransaction(objPel_Transacccion))
                                        {
                                            // The invoice is generated only after the recurring
                                            // row is saved as approved. If generation fails, the
                                            // method throws and the client stays as it was.
                                            if (generateInvoice(referencia, datosRegistro.cdgimnasio))
                                            {
                                                gim_clientes clienteEncontrado = new gim_clientes();
                                                ClientesBll clienteBLL = new ClientesBll(datosRegistro.cdgimnasio);
                                                // The client is looked up by identification and gym,
                                                // with a second lookup as fallback. If both return
                                                // null, setting cli_estado throws a
                                                // NullReferenceException.
                                                clienteEncontrado = clienteBLL.GetClienteByIdentificacion(objPel_TransacccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);

                                                if (clienteEncontrado == null)
                                                {
                                                    clienteEncontrado = clienteBLL.GetClienteByIdentificacionStringYGym(objPel_TransacccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                }

                                                // Activating the client is the last write on this
                                                // path. A failed update throws even though the
                                                // charge, debit and invoice are already stored.
                                                clienteEncontrado.cli_estado = true;
                                                if (clienteBLL.UpdateCliente(clienteEncontrado))
                                                {
                                                    // The appended text starts with "&". For example, a
                                                    // redirect_url of "Resultado.aspx?id=5" becomes
                                                    // "Resultado.aspx?id=5&refTranWMP=" followed by the
                                                    // reference.
                                                    redirectResultado = redirect_url + "&refTranWMP=" + referencia;
                                                    return redirectResultado;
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
                                    else if (objWompiGatewayTransaction.data[0].status == "PENDING")
                                    {
                                        #region eliminar token temp Insert

                                        // PENDING runs the same inactive-token lookup as APPROVED.
                                        // It then saves the recurring row as PENDIENTE with the
                                        // gateway id and status, but creates no automatic debit
                                        // and no invoice.
                                        PEL_Tokens objTokenDelete = new PEL_Tokens();

                                        objTokenDelete = tokenBLL.GetTokenByIdTokenINACTIVO(objtoken);
                                        if (objTokenDelete != null)
                                        {
                                            tokenBLL.updateTokenEstado(objTokenDelete);
                                        }
                                        #endregion

                                        objPel_Transacccion.tran_strEstado = "PENDIENTE";
                                        objPel_Transacccion.tran_strReasonCode = objWompiGatewayTransaction.data[0].id;
                                        objPel_Transacccion.tran_strReasonText = objWompiGatewayTransaction.data[0].status;
                                        objPel_Transacccion.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].currency == null ? "" : objWompiGatewayTransaction.data[0].currency;
                                        objPel_Transacccion.tran_strCodigoFranquicia = "NEQUI";
                                        objPel_Transacccion.tran_strAutorizacion_CUS = objWompiGatewayTransaction.data[0].id;

                                        // A failed update of the recurring row throws before the
                                        // client is touched.
                                        if (debitoAutomaticoBLL.updateTransaction(objPel_Transacccion))
                                        {
                                            gim_clientes clienteEncontrado = new gim_clientes();
                                            ClientesBll clienteBLL = new ClientesBll(datosRegistro.cdgimnasio);
                                            clienteEncontrado = clienteBLL.GetClienteByIdentificacion(objPel_TransacccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);

                                            if (clienteEncontrado == null)
                                            {
                                                clienteEncontrado = clienteBLL.GetClienteByIdentificacionStringYGym(objPel_TransacccionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            }

                                            // The client is activated here even though the charge
                                            // has not been confirmed, and the same redirect URL is
                                            // returned as on approval.
                                            clienteEncontrado.cli_estado = true;
                                            if (clienteBLL.UpdateCliente(clienteEncontrado))
                                            {
                                                redirectResultado = redirect_url + "&refTranWMP=" + referencia;
                                                return redirectResultado;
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
                                    else if (objWompiGatewayTransaction.data[0].status == "DECLINED")
                                    {
                                        PEL_Transaccion objTransacccionTemp = new PEL_Transaccion();
                                        // DECLINED first reloads the subscription row by its
                                        // reference, using a lookup whose name requires the used
                                        // flag. That flag was set to true when this row was
                                        // approved above. A null result throws "No se encontro la
                                        // Transacción".
                                        objTransacccionTemp = debitoAutomaticoBLL.GetTransactionByReferenciaBIT_EN_TRUE(objPeltransaccion.tran_strReferencia, datosRegistro.cdgimnasio);

                                        if (objTransacccionTemp != null)
                                        {
                                            // The subscription row, earlier saved as APROBADA, is
                                            // rewritten as RECHAZADA with the gateway message and
                                            // kept as used.
                                            objTransacccionTemp.tran_strEstado = "RECHAZADA";
                                            objTransacccionTemp.tran_strReasonText = "Rechazada " + objWompiGatewayTransaction.data[0].status_message;
                                            // tran_strTipoMoneda receives the brand from
                                            // payment_method.extra, and a null brand becomes an
                                            // empty string. The same assignment repeats on every
                                            // rejection path below.
                                            objTransacccionTemp.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].payment_method.extra.brand == null ? "" : objWompiGatewayTransaction.data[0].payment_method.extra.brand;
                                            objTransacccionTemp.tran_bitUsada = true;

                                            if (debitoAutomaticoBLL.updateTransaction(objTransacccionTemp))
                                            {
                                                PEL_Transaccion objTransaccionExistente = new PEL_Transaccion();
                                                // Next, the recurring row is loaded by the new
                                                // reference and also marked RECHAZADA. If this
                                                // lookup returns null or this update fails, the
                                                // method throws, but the subscription row has
                                                // already been rewritten.
                                                objTransaccionExistente = debitoAutomaticoBLL.GetTransactionByReferencia(referencia, datosRegistro.cdgimnasio);

                                                if (objTransaccionExistente != null)
                                                {
                                                    objTransaccionExistente.tran_strEstado = "RECHAZADA";
                                                    objTransaccionExistente.tran_strReasonText = "Rechazada " + objWompiGatewayTransaction.data[0].status_message;
                                                    objTransaccionExistente.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].payment_method.extra.brand == null ? "" : objWompiGatewayTransaction.data[0].payment_method.extra.brand;
                                                    objTransaccionExistente.tran_strCodigoFranquicia = "NEQUI";

                                                    if (debitoAutomaticoBLL.updateTransaction(objTransaccionExistente))
                                                    {
                                                        // A declined charge returns the same redirect URL as
                                                        // an approved one. The difference shows only in the
                                                        // stored transaction states.
                                                        redirectResultado = redirect_url + "&refTranWMP=" + referencia;
                                                        return redirectResultado;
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
                                    else if (objWompiGatewayTransaction.data[0].status == "VOIDED")
                                    {
                                        // VOIDED repeats the DECLINED steps. The only difference
                                        // is that the subscription row's reason text starts with
                                        // "VOIDED" instead of "Rechazada"; the recurring row still
                                        // gets "Rechazada" plus the message.
                                        PEL_Transaccion objTransacccionTemp = new PEL_Transaccion();
                                        objTransacccionTemp = debitoAutomaticoBLL.GetTransactionByReferenciaBIT_EN_TRUE(objPeltransaccion.tran_strReferencia, datosRegistro.cdgimnasio);

                                        if (objTransacccionTemp != null)
                                        {
                                            objTransacccionTemp.tran_strEstado = "RECHAZADA";
                                            objTransacccionTemp.tran_strReasonText = "VOIDED " + objWompiGatewayTransaction.data[0].status_message;
                                            objTransacccionTemp.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].payment_method.extra.brand == null ? "" : objWompiGatewayTransaction.data[0].payment_method.extra.brand;
                                            objTransacccionTemp.tran_bitUsada = true;

                                            if (debitoAutomaticoBLL.updateTransaction(objTransacccionTemp))
                                            {
                                                PEL_Transaccion objTransaccionExistente = new PEL_Transaccion();
                                                objTransaccionExistente = debitoAutomaticoBLL.GetTransactionByReferencia(referencia, datosRegistro.cdgimnasio);

                                                if (objTransaccionExistente != null)
                                                {
                                                    objTransaccionExistente.tran_strEstado = "RECHAZADA";
                                                    objTransaccionExistente.tran_strReasonText = "Rechazada " + objWompiGatewayTransaction.data[0].status_message;
                                                    objTransaccionExistente.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].payment_method.extra.brand == null ? "" : objWompiGatewayTransaction.data[0].payment_method.extra.brand;
                                                    objTransaccionExistente.tran_strCodigoFranquicia = "NEQUI";

                                                    // Both rows rejected; the redirect URL is returned
                                                    // exactly as on the other paths.
                                                    if (debitoAutomaticoBLL.updateTransaction(objTransaccionExistente))
                                                    {
                                                        redirectResultado = redirect_url + "&refTranWMP=" + referencia;
                                                        return redirectResultado;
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
                                        // Any other status, including an unrecognized one, also
                                        // rejects both rows. The reason texts are fixed: "ERROR"
                                        // on the subscription row and "Rechazada" on the recurring
                                        // row, without the gateway message.
                                        PEL_Transaccion objTransacccionTemp = new PEL_Transaccion();
                                        objTransacccionTemp = debitoAutomaticoBLL.GetTransactionByReferenciaBIT_EN_TRUE(objPeltransaccion.tran_strReferencia, datosRegistro.cdgimnasio);

                                        if (objTransacccionTemp != null)
                                        {
                                            objTransacccionTemp.tran_strEstado = "RECHAZADA";
                                            objTransacccionTemp.tran_strReasonText = "ERROR";
                                            objTransacccionTemp.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].payment_method.extra.brand == null ? "" : objWompiGatewayTransaction.data[0].payment_method.extra.brand;
                                            objTransacccionTemp.tran_bitUsada = true;

                                            // The subscription row is saved before the recurring
                                            // row is even looked up, so a failure at the next step
                                            // leaves only the first one rejected.
                                            if (debitoAutomaticoBLL.updateTransaction(objTransacccionTemp))
                                            {
                                                PEL_Transaccion objTransaccionExistene = new PEL_Transaccion();
                                                objTransaccionExistene = debitoAutomaticoBLL.GetTransactionByReferencia(referencia, datosRegistro.cdgimnasio);

                                                if (objTransaccionExistene != null)
                                                {
                                                    objTransaccionExistene.tran_strEstado = "RECHAZADA";
                                                    objTransaccionExistene.tran_strReasonText = "Rechazada";
                                                    objTransaccionExistene.tran_strTipoMoneda = objWompiGatewayTransaction.data[0].payment_method.extra.brand == null ? "" : objWompiGatewayTransaction.data[0].payment_method.extra.brand;
                                                    objTransaccionExistene.tran_strCodigoFranquicia = "NEQUI";

                                                    if (debitoAutomaticoBLL.updateTransaction(objTransaccionExistene))
                                                    {
                                                        // The unrecognized-status path also ends with the
                                                        // redirect URL and the new reference.
                                                        redirectResultado = redirect_url + "&refTranWMP=" + referencia;
                                                        return redirectResultado;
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
                                    // Reached when crearWompiRecurrencia returns false. By then
                                    // the token, the log entry, the approved subscription row and
                                    // the pending recurring row are already stored.
                                    throw new Exception("No hubo respuesta al crear la Transacción de cobro en la API de Wompi");
                                }
                            }
                            else
                            {
                                // Reached when the recurring insert fails. The token row and the
                                // approved subscription row remain stored.
                                throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                            }
                        }
                        else
                        {
                            // Reached when the subscription row cannot be updated. The inserted
                            // token row and its log entry remain.
                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                        }
                    }
                    else
                    {
                        // Reached when the payment source status is not AVAILABLE. No row has been
                        // written yet.
                        throw new Exception("No se pudo crear la fuente de pago con Nequi");
                    }
                }
                else if (objTokenizacionCel.data.status == "PENDING")
                {
                    // The phone token still awaits the customer's acceptance in Nequi. No row has
                    // been written at this point.
                    throw new Exception("Se esta esperando aprobar en tu cuenta de Nequi");
                }
                else
                {
                    // Any token status other than APPROVED or PENDING ends here, also before any
                    // write.
                    throw new Exception("No se creo el token del celular del cliente");
                }
            }
            else
            {
                // Reached when the token status query returns null or an empty string.
                throw new Exception("No hubo respuesta del estado del token del celular del cliente en Wompi");
            }
        }

    }
}
