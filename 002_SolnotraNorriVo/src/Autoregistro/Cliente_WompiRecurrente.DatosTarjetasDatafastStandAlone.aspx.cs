/*
 * Finishes a card registration with the payment gateway and, when it is accepted, charges the
 * first recurring payment. The gateway object reads the checkout result at ResourcePath; then,
 * only when automaticDebit is 2, the method loads the subscription transaction and its detail by
 * reference, finds the client, and checks that the gateway's customer matches them. For the first
 * group of result codes it stores the returned id as a token, marks the subscription approved,
 * inserts a pending recurring transaction copied from it, and charges it. If that charge is
 * accepted, it creates the automatic debit, invoices and activates the client. Other known codes
 * mark the subscription rejected, and unknown codes, missing rows or failed saves throw, with each
 * step running only after the one before it reports success.
 */
#region Librerias
using System;

using System.Collections.Generic;

#endregion

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        #region "Metodos"
        /// <summary>
        /// This is exposed as a static page method, so it holds no page state: everything comes
        /// from the parameters and from lookups scoped by cdgimnasio. Every normal return is an
        /// eRespPago built by one of the getAnswerPay helpers, and every other outcome is an
        /// exception thrown out of the call.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static global::NorriVo.Core.Entidades.eRespPago DatosTarjetasDatafastStandAlone(int cdgimnasio, int BranchID, string ResourcePath, string referencia, int automaticDebit, string dateInit)
        {
            // One gateway instance is built for the gym and kept for the whole call, because the
            // same object later performs the recurring charge with the token it returns here.
            Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast.Datafast objdatafast = new AppCode.PaymentGateway_.DataFast.Datafast(cdgimnasio);
            // The response is a nested dictionary of dynamic values read by key further down
            // (result.code, result.description, customer.merchantCustomerId, id, paymentBrand,
            // ndc). Only "result" and "id" are checked with ContainsKey before use, so the other
            // keys are assumed to be present.
            Dictionary<string, dynamic> dictionaryRespuesta = objdatafast.ProcesamientoCompra(ResourcePath, cdgimnasio, BranchID, automaticDebit);

            // A null response means the gateway gave nothing back, and the method throws at the
            // final else without touching any stored transaction.
            if (dictionaryRespuesta != null)
            {
                // Only the value 2 continues. For any other value the gateway call above has
                // already run, but nothing is stored and the method throws.
                if (automaticDebit == 2)
                {
                    // code is either filled from result.code below or the method throws, so it can
                    // only be empty if the gateway sent an empty code. id stays empty unless the
                    // response carries an "id" key.
                    string code = "";
                    string id = ""; ;
                    if (dictionaryRespuesta.ContainsKey("result"))
                    {
                        // This value drives the whole branch below. It is matched with Contains
                        // against fixed lists, so a code that holds one of the listed strings
                        // anywhere inside it counts as a match.
                        code = dictionaryRespuesta["result"]["code"];
                    }
                    else
                    {
                        throw new Exception("No existen resultados de la respuesta");
                    }

                    // This single business object serves every read, update and insert of
                    // transactions in the method, for both the subscription row and the recurring
                    // row created later.
                    global::NorriVo.Core.BLL.PEL_TransaccionesBll objbllTransaccionBuscada = new global::NorriVo.Core.BLL.PEL_TransaccionesBll(cdgimnasio);
                    global::NorriVo.Core.DAL.PEL_Transaccion objdalTransaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
                    global::NorriVo.Core.DAL.PEL_TransaccionDetalle objdalTransaccionDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();

                    // The reference supplied by the caller is the only key used to find the
                    // subscription. Both the header and the detail must exist, and both failures
                    // throw the same message.
                    string referenciaTran = referencia;

                    //Buscamos si no existe la transaccion de la Subscripción
                    objdalTransaccion = objbllTransaccionBuscada.GetTransactionByReferencia(referenciaTran, cdgimnasio);
                    if (objdalTransaccion == null)
                        throw new Exception("No se encontró la transacción enviada");

                    // The detail supplies the customer identification used for the client lookup,
                    // the customer check, the token and the recurring reference, and it supplies
                    // the amounts copied into the recurring detail.
                    objdalTransaccionDetalle = objbllTransaccionBuscada.GetTransactionDetalleByReferencia(referenciaTran, cdgimnasio);
                    if (objdalTransaccionDetalle == null)
                        throw new Exception("No se encontró la transacción enviada");

                    // The empty instances created here and at 36–37 and 76 are replaced by the
                    // results of the lookups that follow them.
                    global::NorriVo.Core.DAL.gim_clientes clientEntity = new global::NorriVo.Core.DAL.gim_clientes();
                    global::NorriVo.Core.BLL.ClientesBll blCliente = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);

                    // There are two lookups by the detail's identification. If the first finds
                    // nothing, the second is tried with the gym, and if both return null,
                    // clientEntity stays null.
                    clientEntity = blCliente.GetClienteByIdentificacion(objdalTransaccionDetalle.det_strIdentificacion, cdgimnasio);
                    if (clientEntity == null)
                    {
                        clientEntity = blCliente.GetClienteByIdentificacionStringYGym(objdalTransaccionDetalle.det_strIdentificacion, cdgimnasio);
                    }
                    // La respuesta del registro no trae la referencia: trae el cliente que el checkout envió, que debe ser el de la transacción.
                    string clienteDatafast = Convert.ToString(dictionaryRespuesta["customer"]["merchantCustomerId"]).Trim();
                    // The check passes if the trimmed gateway customer equals the detail
                    // identification as stored, or equals the client's trimmed cli_identifiString.
                    // For example, a detail value "ABC " fails the first comparison against "ABC"
                    // but passes if the client record holds "ABC". With no client found, only the
                    // first comparison can pass. This runs before any write, so a mismatch stops
                    // the call with nothing stored.
                    if (clienteDatafast != objdalTransaccionDetalle.det_strIdentificacion && (clientEntity == null || clienteDatafast != (clientEntity.cli_identifiString ?? "").Trim()))
                        throw new Exception("La respuesta de Datafast no corresponde a la transacción enviada");

                    // An empty code ends in the exception of the outer else, which echoes the
                    // empty value.
                    if (code != "")
                    {
                        // This is the first of three code groups. Codes in this list take the
                        // tokenize-and-charge path, the list at 306 and the single code at 326
                        // reject the subscription, and anything else throws.
                        if (code.Contains("000.200.100") || code.Contains("000.100.110") || code.Contains("000.100.112") || code.Contains("000.200.100") || code.Contains("000.000.000"))
                        {
                            // The token id comes from the top-level "id" of the registration
                            // response. Without that key, or with an empty value, the subscription
                            // is marked RECHAZADA even though the code matched this list.
                            if (dictionaryRespuesta.ContainsKey("id"))
                            {
                                id = dictionaryRespuesta["id"];

                                // Only a non-null, non-empty id reaches the token code, so by the
                                // time execution falls through to 131, id always holds the stored
                                // token.
                                if (id != null && id != "")
                                {
                                    //tokenizacion de la tarjeta
                                    // Si se obtuvo el Token
                                    global::NorriVo.Core.DAL.PEL_Tokens tokenRecurrente = new global::NorriVo.Core.DAL.PEL_Tokens();
                                    global::NorriVo.Core.DAL.PEL_Tokens tokenEncontrado = new global::NorriVo.Core.DAL.PEL_Tokens();
                                    global::NorriVo.Core.BLL.PEL_TokenBll blTokenRecurrente = new global::NorriVo.Core.BLL.PEL_TokenBll();
                                    // The token lookup by id prevents storing the same gateway id
                                    // twice. A repeat of an already stored registration throws at
                                    // 109 before any transaction row is changed.
                                    tokenEncontrado = blTokenRecurrente.GetTokenByIdToken(id);

                                    if (tokenEncontrado == null)
                                    {
                                        // The token is tied to the gym and the detail
                                        // identification. The brand comes from paymentBrand, with
                                        // a fixed single installment, blank bank and last-four
                                        // fields, and the token marked active.
                                        tokenRecurrente.cdgimnasio = cdgimnasio;
                                        tokenRecurrente.tk_Franquicia = dictionaryRespuesta["paymentBrand"];
                                        tokenRecurrente.tk_Identificacion = objdalTransaccionDetalle.det_strIdentificacion;
                                        tokenRecurrente.tk_NombreBanco = "";
                                        tokenRecurrente.tk_NumeroCuotas = 1;
                                        tokenRecurrente.tk_TokenId = id;
                                        tokenRecurrente.tk_UltimosCuatro = "";
                                        tokenRecurrente.tk_Activa = true;
                                        // The log entry is written only when the token insert
                                        // succeeds. A failed insert throws before the subscription
                                        // is updated.
                                        if (blTokenRecurrente.InsertToken(tokenRecurrente))
                                        {
                                            //Guardar el log de tokenizacion Datafast
                                            global::NorriVo.Core.DAL.LogMovimientoDebitoAutomatico logTokenizacionDatafast = new global::NorriVo.Core.DAL.LogMovimientoDebitoAutomatico();
                                            global::NorriVo.Core.BLL.LogMovimientoDebitoAutomaticoBll blLogTokenDatafast = new global::NorriVo.Core.BLL.LogMovimientoDebitoAutomaticoBll();
                                            logTokenizacionDatafast.cdgimnasio = cdgimnasio;
                                            // The log stores the gateway's merchantCustomerId
                                            // exactly as received, without the trimming applied
                                            // during the check at 60.
                                            logTokenizacionDatafast.IdentificacionCliente = dictionaryRespuesta["customer"]["merchantCustomerId"];
                                            logTokenizacionDatafast.FechaCreacion = DateTime.Now;
                                            // String concatenation treats null parts as empty, so
                                            // a client without a second surname leaves a trailing
                                            // space in the creator name.
                                            logTokenizacionDatafast.UsuarioCreacion = clientEntity.cli_nombres + " " + clientEntity.cli_primer_apellido + " " + clientEntity.cli_segundo_apellido;
                                            logTokenizacionDatafast.Descripcion = "Tokenizacion Datafast: " + id;
                                            blLogTokenDatafast.Insert(logTokenizacionDatafast);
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
                                }
                                else
                                {
                                    // This is reached when the "id" key exists but is null or
                                    // empty. The gateway's description and code are kept on the
                                    // subscription row before the rejection answer is built from
                                    // it.
                                    objdalTransaccion.tran_strEstado = "RECHAZADA";
                                    objdalTransaccion.tran_strReasonText = dictionaryRespuesta["result"]["description"];
                                    objdalTransaccion.tran_strReasonCode = dictionaryRespuesta["result"]["code"];
                                    objbllTransaccionBuscada.updateTransaction(objdalTransaccion);

                                    return getAnswerPayRejectedDatafast(objdalTransaccion, objdalTransaccionDetalle, clientEntity, dictionaryRespuesta);
                                }
                            }
                            else
                            {
                                // This covers the same rejection with the "id" key missing
                                // altogether. The stored state is identical to the empty-id case.
                                objdalTransaccion.tran_strEstado = "RECHAZADA";
                                objdalTransaccion.tran_strReasonText = dictionaryRespuesta["result"]["description"];
                                objdalTransaccion.tran_strReasonCode = dictionaryRespuesta["result"]["code"];
                                objbllTransaccionBuscada.updateTransaction(objdalTransaccion);
                                return getAnswerPayRejectedDatafast(objdalTransaccion, objdalTransaccionDetalle, clientEntity, dictionaryRespuesta);
                            }

                            // The subscription row becomes the approved parent of the recurring
                            // charge. It carries the token id, the ndc value in tran_LlaveMD5, the
                            // fixed gateway code "04", a transaction id of 1, and tran_bitUsada
                            // set to true.
                            objdalTransaccion.tran_strEstado = "APROBADA";
                            objdalTransaccion.tran_strReasonText = dictionaryRespuesta["result"]["description"];
                            objdalTransaccion.tran_strReasonCode = dictionaryRespuesta["result"]["code"];
                            objdalTransaccion.tran_strTokenUtilizado = id;
                            objdalTransaccion.tran_LlaveMD5 = dictionaryRespuesta["ndc"];
                            objdalTransaccion.CodigoPasarela = "04";
                            objdalTransaccion.tran_intTransactionId = 1;
                            objdalTransaccion.tran_bitUsada = true;

                            //Actualizar la transaccion de subscripción matriz
                            if (objbllTransaccionBuscada.updateTransaction(objdalTransaccion))
                            {
                                //Insetar la nueva transaccion de RECURRENCIA
                                string referencia_recurrencia = String.Concat(DateTime.Now.ToString("yyMMddHHmmss"), objdalTransaccionDetalle.cdgimnasio, objdalTransaccionDetalle.det_strIdentificacion).ToString();
                                // The new reference is the twelve-digit local timestamp
                                // (yyMMddHHmmss) followed by the gym code and the identification.
                                // For gym 7 and identification ABC, it is those twelve digits plus
                                // "7ABC", so two calls for the same client within the same second
                                // produce the same reference.
                                global::NorriVo.Core.DAL.PEL_Transaccion objdalTransaccionRecurrente = new global::NorriVo.Core.DAL.PEL_Transaccion();
                                global::NorriVo.Core.DAL.PEL_TransaccionDetalle objdalTransaccionDetalleRecurrente = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();

                                // The recurring header starts as PENDIENTE and unused, with
                                // payment type RECURRENTE and medium TC. It copies the account,
                                // merchant, card and session fields from the approved
                                // subscription, and takes the brand and ndc from the registration
                                // response.
                                objdalTransaccionRecurrente.tran_strReferencia = referencia_recurrencia;
                                objdalTransaccionRecurrente.tran_strTipoPago = "RECURRENTE";
                                objdalTransaccionRecurrente.tran_dtmFecha = DateTime.Now;
                                objdalTransaccionRecurrente.tran_strTokenUtilizado = id;
                                objdalTransaccionRecurrente.ReferenceCollcet = "";
                                objdalTransaccionRecurrente.AccountID = objdalTransaccion.AccountID;
                                // The recurring detail at 184 uses the same fixed replica string.
                                objdalTransaccionRecurrente.bits_replica = "111111111111111111111111111111";
                                objdalTransaccionRecurrente.cdgimnasio = objdalTransaccion.cdgimnasio;
                                objdalTransaccionRecurrente.CodigoPasarela = objdalTransaccion.CodigoPasarela;
                                objdalTransaccionRecurrente.cokie = objdalTransaccion.cokie;
                                objdalTransaccionRecurrente.LastDigits = objdalTransaccion.LastDigits;
                                objdalTransaccionRecurrente.MerchantID = objdalTransaccion.MerchantID;
                                objdalTransaccionRecurrente.MonthExpirate = objdalTransaccion.MonthExpirate;
                                objdalTransaccionRecurrente.PaymentMethodID = objdalTransaccion.PaymentMethodID;
                                objdalTransaccionRecurrente.Quote = objdalTransaccion.Quote;
                                objdalTransaccionRecurrente.ReferenceCollcet = objdalTransaccion.ReferenceCollcet;
                                objdalTransaccionRecurrente.sessionID = objdalTransaccion.sessionID;
                                objdalTransaccionRecurrente.tran_bitUsada = false;
                                objdalTransaccionRecurrente.tran_Identificador = objdalTransaccion.tran_Identificador;
                                objdalTransaccionRecurrente.tran_intTransactionId = objdalTransaccion.tran_intTransactionId;
                                objdalTransaccionRecurrente.tran_LlaveMD5 = dictionaryRespuesta["ndc"];
                                objdalTransaccionRecurrente.tran_LlaveTransaccional = objdalTransaccion.tran_LlaveTransaccional;
                                objdalTransaccionRecurrente.tran_modificado = 1;
                                objdalTransaccionRecurrente.tran_PaymentGatewayId = objdalTransaccion.tran_PaymentGatewayId;
                                objdalTransaccionRecurrente.tran_strAutorizacion_CUS = "";
                                objdalTransaccionRecurrente.tran_strCodigoFranquicia = dictionaryRespuesta["paymentBrand"];
                                objdalTransaccionRecurrente.tran_strEstado = "PENDIENTE";
                                objdalTransaccionRecurrente.tran_strMedioPago = "TC";
                                objdalTransaccionRecurrente.tran_strNombreBanco = "";
                                objdalTransaccionRecurrente.tran_strReasonCode = "";
                                objdalTransaccionRecurrente.tran_strReasonText = "";
                                objdalTransaccionRecurrente.tran_strTipoMoneda = "";
                                objdalTransaccionRecurrente.YearExpirate = objdalTransaccion.YearExpirate;
                                objdalTransaccionRecurrente.strTransactionId = objdalTransaccion.strTransactionId;

                                // The detail points to the new header through FK_strReferencia. It
                                // copies every amount, plan, branch and identification field from
                                // the subscription detail, while the purchase type is fixed to
                                // "PROCESO DE REGISTRO".
                                objdalTransaccionDetalleRecurrente.FK_strReferencia = referencia_recurrencia;
                                objdalTransaccionDetalleRecurrente.bits_replica = "111111111111111111111111111111";
                                objdalTransaccionDetalleRecurrente.cdgimnasio = objdalTransaccionDetalle.cdgimnasio;
                                objdalTransaccionDetalleRecurrente.det_dcmCommissionValueDA_CI = objdalTransaccionDetalle.det_dcmCommissionValueDA_CI;
                                objdalTransaccionDetalleRecurrente.det_dcmCommissionValueDA_SI = objdalTransaccionDetalle.det_dcmCommissionValueDA_SI;
                                objdalTransaccionDetalleRecurrente.det_dcmValorAdi_CI = objdalTransaccionDetalle.det_dcmValorAdi_CI;
                                objdalTransaccionDetalleRecurrente.det_dcmValorAdi_SI = objdalTransaccionDetalle.det_dcmValorAdi_SI;
                                objdalTransaccionDetalleRecurrente.det_dcmValorAdmin_CI = objdalTransaccionDetalle.det_dcmValorAdmin_CI;
                                objdalTransaccionDetalleRecurrente.det_dcmValorAdmin_SI = objdalTransaccionDetalle.det_dcmValorAdmin_SI;
                                objdalTransaccionDetalleRecurrente.det_dcmValor_CI = objdalTransaccionDetalle.det_dcmValor_CI;
                                objdalTransaccionDetalleRecurrente.det_dcmValor_SI = objdalTransaccionDetalle.det_dcmValor_SI;
                                objdalTransaccionDetalleRecurrente.det_dtmFechaInicio = objdalTransaccionDetalle.det_dtmFechaInicio;
                                objdalTransaccionDetalleRecurrente.det_intAdminCashingId = objdalTransaccionDetalle.det_intAdminCashingId;
                                objdalTransaccionDetalleRecurrente.det_intIdPlan = objdalTransaccionDetalle.det_intIdPlan;
                                objdalTransaccionDetalleRecurrente.det_intIdSucursal = objdalTransaccionDetalle.det_intIdSucursal;
                                objdalTransaccionDetalleRecurrente.det_modificado = 1;
                                objdalTransaccionDetalleRecurrente.det_strCodigoConvenio = objdalTransaccionDetalle.det_strCodigoConvenio;
                                objdalTransaccionDetalleRecurrente.det_strCodigoPromoActividad = objdalTransaccionDetalle.det_strCodigoPromoActividad;
                                objdalTransaccionDetalleRecurrente.det_strCodigoReferido = objdalTransaccionDetalle.det_strCodigoReferido;
                                objdalTransaccionDetalleRecurrente.det_strCorreoMembresia = objdalTransaccionDetalle.det_strCorreoMembresia;
                                objdalTransaccionDetalleRecurrente.det_strIdentificacion = objdalTransaccionDetalle.det_strIdentificacion;
                                objdalTransaccionDetalleRecurrente.det_strIdentificacionMemb = objdalTransaccionDetalle.det_strIdentificacionMemb;
                                objdalTransaccionDetalleRecurrente.det_strNombrePlan = objdalTransaccionDetalle.det_strNombrePlan;
                                objdalTransaccionDetalleRecurrente.det_strNombreSucursal = objdalTransaccionDetalle.det_strNombreSucursal;
                                objdalTransaccionDetalleRecurrente.det_strTipoCompra = "PROCESO DE REGISTRO";

                                // The header and detail are inserted in one call, and the pending
                                // row exists before the charge is requested. If the insert fails,
                                // the method throws after the subscription has already been saved
                                // as APROBADA and the token stored.
                                if (objbllTransaccionBuscada.InsertTransaction(objdalTransaccionRecurrente, objdalTransaccionDetalleRecurrente))
                                {
                                    // The charge is made against the new reference with the stored
                                    // token id. The registration response is passed along so the
                                    // gateway object can reuse its data.
                                    Dictionary<string, dynamic> dictionaryRespuestaRecurrente = objdatafast.cobrarPagoRecurrenteStandAlone(referencia_recurrencia, cdgimnasio, BranchID, automaticDebit, id, dictionaryRespuesta);
                                    // A null charge response is handled at 285: the recurring row
                                    // is marked RECHAZADA and the rejection answer is built from
                                    // the registration response.
                                    if (dictionaryRespuestaRecurrente != null)
                                    {

                                        string codeR = "";
                                        // The charge response is indexed directly, with no
                                        // ContainsKey check, and its code is tested against the
                                        // same list as the registration code at 65.
                                        codeR = dictionaryRespuestaRecurrente["result"]["code"];

                                        if (codeR.Contains("000.200.100") || codeR.Contains("000.100.110") || codeR.Contains("000.100.112") || codeR.Contains("000.200.100") || codeR.Contains("000.000.000"))
                                        {
                                            //Creacion del Debito automatico.
                                            int id_DebitoAutomatico = 0;
                                            // The automatic debit is created from the recurring
                                            // reference, gym and token id. Only a positive id
                                            // counts as created, and that id is then written back
                                            // through the recurring detail by
                                            // updateAutomaticDebit.
                                            id_DebitoAutomatico = saveAutomaticDebitDatafast(referencia_recurrencia, cdgimnasio, id);

                                            // The debit record is created before the recurring
                                            // transaction is marked approved. If the debit id is
                                            // zero or less, the call throws while the recurring
                                            // row is still PENDIENTE.
                                            if (id_DebitoAutomatico > 0)
                                            {
                                                updateAutomaticDebit(objdalTransaccionDetalleRecurrente, id_DebitoAutomatico);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el debito automatico con Datafast");
                                            }

                                            //Generar la factura.
                                            objdalTransaccionRecurrente.tran_strEstado = "APROBADA";
                                            objdalTransaccionRecurrente.tran_strReasonCode = dictionaryRespuestaRecurrente["result"]["code"];
                                            objdalTransaccionRecurrente.tran_strReasonText = dictionaryRespuestaRecurrente["result"]["description"];
                                            objdalTransaccionRecurrente.tran_strTipoMoneda = dictionaryRespuestaRecurrente["currency"];
                                            objdalTransaccionRecurrente.tran_strAutorizacion_CUS = dictionaryRespuestaRecurrente["id"];
                                            if (objbllTransaccionBuscada.updateTransaction(objdalTransaccionRecurrente))
                                            {
                                                bool bitEstadoFactura = false;
                                                // The invoice is generated from the recurring
                                                // reference only after the approved row has been
                                                // saved.
                                                bitEstadoFactura = generateInvoice(referencia_recurrencia, cdgimnasio);
                                                if (bitEstadoFactura)
                                                {
                                                    // The client is activated only after the invoice
                                                    // succeeds. A false result from the invoice or from
                                                    // the client update throws, leaving the approved
                                                    // transaction and the debit in place.
                                                    clientEntity.cli_estado = true;
                                                    if (blCliente.UpdateCliente(clientEntity))
                                                    {
                                                        // The approved answer combines the recurring
                                                        // transaction and detail with the registration
                                                        // response (not the charge response), the token id
                                                        // and automaticDebit.
                                                        return getAnswerPayApprovedDatafast(objdalTransaccionRecurrente, objdalTransaccionDetalleRecurrente, clientEntity, dictionaryRespuesta, id, automaticDebit);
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
                                                throw new Exception("Ocurrio un problema al actualizar los campos de la Transacción de cobro");
                                            }
                                        }
                                        else
                                        {
                                            // A charge that comes back with a code outside the
                                            // first list marks only the recurring row as
                                            // RECHAZADA, recording the charge's code, description,
                                            // currency and id. The subscription stays APROBADA and
                                            // the token stays stored.
                                            objdalTransaccionRecurrente.tran_strEstado = "RECHAZADA";
                                            objdalTransaccionRecurrente.tran_strReasonCode = dictionaryRespuestaRecurrente["result"]["code"];
                                            objdalTransaccionRecurrente.tran_strReasonText = dictionaryRespuestaRecurrente["result"]["description"];
                                            objdalTransaccionRecurrente.tran_strTipoMoneda = dictionaryRespuestaRecurrente["currency"];
                                            objdalTransaccionRecurrente.tran_strAutorizacion_CUS = dictionaryRespuestaRecurrente["id"];
                                            if (objbllTransaccionBuscada.updateTransaction(objdalTransaccionRecurrente))
                                            {
                                                // This rejection answer is built from the charge
                                                // response, unlike the null-response case at 288,
                                                // which falls back to the registration response.
                                                return getAnswerPayRejectedDatafast(objdalTransaccionRecurrente, objdalTransaccionDetalleRecurrente, clientEntity, dictionaryRespuestaRecurrente);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el Estado de la transacción de RECURRENCIA");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //cambiamos el estado de la transaccion de RECURRENCIA
                                        objdalTransaccionRecurrente.tran_strEstado = "RECHAZADA";
                                        // With no charge response, only the status changes. The
                                        // reason fields keep the empty values assigned at 177–178.
                                        if (objbllTransaccionBuscada.updateTransaction(objdalTransaccionRecurrente))
                                        {
                                            return getAnswerPayRejectedDatafast(objdalTransaccionRecurrente, objdalTransaccionDetalleRecurrente, clientEntity, dictionaryRespuesta);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el Estado de la transacción de RECURRENCIA");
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
                        else if (code.Contains("600.200.201") || code.Contains("800.110.100") || code.Contains("800.100.171") || code.Contains("800.100.174") || code.Contains("800.100.151") || code.Contains("800.100.402") || code.Contains("800.100.190") || code.Contains("800.100.197") || code.Contains("800.100.176") || code.Contains("800.100.165") || code.Contains("800.100.159") || code.Contains("800.100.155") || code.Contains("800.100.170") || code.Contains("800.100.168") || code.Contains("800.100.179") || code.Contains("600.200.100") || code.Contains("800.100.157") || code.Contains("800.100.501") || code.Contains("800.100.100") || code.Contains("800.300.500") || code.Contains("800.300.501") || code.Contains("800.100.176") || code.Contains("800.100.199") || code.Contains("800.100.156") || code.Contains("800.100.162") || code.Contains("800.100.152"))
                        {
                            // These codes reject the subscription row. The row keeps the gateway
                            // description and ndc and the fixed gateway code "04", its
                            // authorization field is emptied, and tran_bitUsada is set to false.
                            // Unlike the branch at 114, the reason code is not overwritten here.
                            objdalTransaccion.tran_strEstado = "RECHAZADA";
                            objdalTransaccion.tran_strReasonText = dictionaryRespuesta["result"]["description"];
                            objdalTransaccion.tran_intTransactionId = 1;
                            objdalTransaccion.tran_strAutorizacion_CUS = "";
                            objdalTransaccion.tran_LlaveMD5 = dictionaryRespuesta["ndc"];
                            objdalTransaccion.CodigoPasarela = "04";
                            objdalTransaccion.tran_bitUsada = false;

                            //Actualizar la transaccion de subscripción
                            if (objbllTransaccionBuscada.updateTransaction(objdalTransaccion))
                            {
                                // The rejection answer is returned only if the update succeeds;
                                // otherwise the method throws at 323.
                                return getAnswerPayRejectedDatafast(objdalTransaccion, objdalTransaccionDetalle, clientEntity, dictionaryRespuesta);
                            }
                            else
                            {
                                throw new Exception("Ocurrió un problema al Atualizar la transacción RECHAZADA");
                            }
                        }
                        else if (code.Contains("100.100.400"))
                        {
                            // For this single code the stored reason text is a fixed explanation
                            // followed by the gateway description. The other fields are set the
                            // same way as at 308.
                            objdalTransaccion.tran_strEstado = "RECHAZADA";
                            objdalTransaccion.tran_strReasonText = "El campo CardHolder se debe llenar y por lo tanto se rechaza la SUBSCRIPCIÓN: " + dictionaryRespuesta["result"]["description"];
                            objdalTransaccion.tran_intTransactionId = 1;
                            objdalTransaccion.tran_strAutorizacion_CUS = "";
                            objdalTransaccion.tran_LlaveMD5 = dictionaryRespuesta["ndc"];
                            objdalTransaccion.CodigoPasarela = "04";
                            objdalTransaccion.tran_bitUsada = false;

                            //Actualizar la transaccion de subscripción
                            if (objbllTransaccionBuscada.updateTransaction(objdalTransaccion))
                            {
                                // This code gets its own answer builder, unlike the other
                                // rejections, which all use getAnswerPayRejectedDatafast.
                                return getAnswerPayRejectedDatafastCARDHOLDERVACIO(objdalTransaccion, objdalTransaccionDetalle, clientEntity, dictionaryRespuesta);
                            }
                            else
                            {
                                throw new Exception("Ocurrió un problema al Atualizar la transacción RECHAZADA");
                            }
                        }
                        else
                        {
                            // Any non-empty code outside the three groups is not stored on the
                            // transaction. The call throws with the code in the message, leaving
                            // the subscription row as it was found.
                            throw new Exception("Se desconoce este estado de pago: " + code);
                        }
                    }
                    else
                    {
                        throw new Exception("El estado de pago llego: " + code);
                    }
                }
                else
                {
                    throw new Exception("No hay debito a tu cuenta con Datafast por momento");
                }
            }
            else
            {
                throw new Exception("No hubo respuesta de los datos de la tarjeta por parte de Datafast");
            }
        }
        #endregion
    }
}
