/*
 * Completes a recurring-payment sign-up with Wompi once the client side has its acceptance token
 * (tokenContrato). The page method loads the stored subscription transaction and its detail,
 * tokenizes a credit card or a Nequi phone number, creates a gateway payment source and stores the
 * token locally. It then marks the subscription approved, inserts a new RECURRENTE transaction
 * copied from it, and charges that through crearWompiRecurrencia. After a fixed pause it queries
 * the charge by reference and, by the reported status, records debit, invoice and client
 * activation, or marks both rows rejected. It returns redirect_url with the new reference
 * appended.
 */
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        // Aqui vuelve despues de hacer la peticion del Token, para seguir realizando los pasos
        [System.Web.Services.WebMethod]
        public static string continuarProcesoRecurrenciaWompi(DatosContinuarRecurrencia continuarRec,
         eDatosRegistro datosRegistro,
         string amount_in_cents, string currency,
         string customer_email, string redirect_url,
          string reference, string full_name, string prefix, string tipoIdentificacion,
          string tokenContrato)
        {
           
            // Working values shared by both payment types. The card path fills userResponse and
            // the card results, the Nequi path fills respuestaFuenteNequi and the phone results.
            // status holds the payment-source status in both, and statusBodyRecurrente holds the
            // result of creating the charge.
            string respuestaFuenteNequi = "";
            string status = "";
            string userResponse = "";
            // These placeholder instances are replaced by gateway results before they are read, so
            // their default field values never reach the database.
            RespuestaTokenizacionNumeroCelWompi tomezinarCelResp = new RespuestaTokenizacionNumeroCelWompi();
            RespuestaTokenizacionTarjetaWompi tokenizTarjetaResp = new RespuestaTokenizacionTarjetaWompi(); 
            RespuestaFuenteDePagoTarjeta fuenteDeTarjeta = new RespuestaFuenteDePagoTarjeta();
            RespuestaFuenteDePagoNequi fuenteDeNequi = new RespuestaFuenteDePagoNequi();
            // One gateway wrapper, built from the gym code, serves every tokenization,
            // token-status, payment-source and transaction-query call in this method.
            Wompi pagosWompi = new Wompi(datosRegistro.cdgimnasio);
            string errorResponse = "";
            bool statusBodyRecurrente = false;
            string consultarTRSResp = "";
            string consultarStatusTokenReponse = "";
            // entidadResp receives the parsed post-charge query and entityCelTokenWompi the parsed
            // Nequi token-status query; both are overwritten by JsonConvert before any field is
            // read.
            EntidadConsultaTransaccionWompi entidadResp = new EntidadConsultaTransaccionWompi();
            EntidadConsultaTokenCelWompi entityCelTokenWompi = new EntidadConsultaTokenCelWompi();

            // The business object is bound to the gym code, and every lookup and update below also
            // passes cdgimnasio explicitly.
            PEL_TransaccionesBll transactBll = new PEL_TransaccionesBll(datosRegistro.cdgimnasio);
            // Obtengo los datos de la transacion aprovada de Subscripcion, para guardarla como copia en una transaccion Recurrente 
            PEL_Transaccion transact = new PEL_Transaccion();
            PEL_TransaccionDetalle transactionDetalle = new PEL_TransaccionDetalle();
            // The subscription reference ties this call to the earlier subscription step. Header
            // and detail must both exist under it before any gateway call, so an unknown reference
            // fails here without tokenizing anything or writing any row.
            string referenciaSubs = continuarRec.referenciaTransaccionSubs;
            transact = transactBll.GetTransactionByReferencia(referenciaSubs, datosRegistro.cdgimnasio);
            // A null header means no subscription row matched the reference and gym; the method
            // stops with an exception and nothing has been written yet.
            if(transact == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            // The detail is read separately by the same reference. Its amounts, plan, branch and
            // membership data are later copied into the recurring detail, and its det_dcmValor_CI
            // is the value that gets charged.
            transactionDetalle = transactBll.GetTransactionDetalleByReferencia(referenciaSubs, datosRegistro.cdgimnasio);
            // A missing detail stops the method in the same way as a missing header, with the same
            // message, so the caller cannot tell which of the two was absent.
            if (transactionDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }


            // DEBITOS AUTOMATICOS CON TARJETA DE CREDITO
            if (continuarRec.Tipo == "CARD")
            {

                // Card path: number, security code, expiry month and year and holder name go to
                // the gateway for tokenization. The returned data.id becomes the card token used
                // for the payment source, the local token row, both transaction rows and the saved
                // debit.
                tokenizTarjetaResp = pagosWompi.tokenizarTarjetaCreditoWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch,
                     continuarRec.txtNumeroTarjetaWompi,
                     continuarRec.txtCodigoSeguridadWompi, continuarRec.ddlMesvencimientoTarjetaWMP,
                     continuarRec.ddlAniovencimientoTarjetaWMP, continuarRec.txtNombreTarjetaWompi);
                userResponse = tokenizTarjetaResp.data.id;
                // Both an empty and a null token id count as a failed tokenization and lead to the
                // exception at the end of this branch; nothing has been stored at that point.
                if (userResponse != "" && userResponse != null)
                {
                    // The payment source binds the card token to the acceptance token and the
                    // customer email. Its data.status decides whether the flow continues and its
                    // data.id is the source the recurring charge is created against.
                    fuenteDeTarjeta = pagosWompi.crearFuentePagoWompiTarjeta(tokenContrato, datosRegistro.cdgimnasio, datosRegistro.idBranch, userResponse,
    continuarRec.Tipo, customer_email);
                    status = fuenteDeTarjeta.data.status;
                    // Caaso 1, si el pago se crea sin restricciones
                    if (status == "AVAILABLE")
                    {
                        // Only a source with status AVAILABLE continues; null, empty and every
                        // other status end in the same exception below, before any database write.
                        PEL_Tokens tokenizacion = new PEL_Tokens();
                        PEL_Tokens tokenBlogeo = new PEL_Tokens();
                        PEL_TokenBll token_bll = new PEL_TokenBll();
                        // Duplicate guard: if a token row with this id already exists the method
                        // throws instead of inserting, so a token that is already stored never
                        // reaches the subscription update or the charge.
                        tokenBlogeo = token_bll.GetTokenByIdToken(userResponse);
                        if (tokenBlogeo == null)
                        {
                            tokenizacion.cdgimnasio = datosRegistro.cdgimnasio;
                            // The card brand from the tokenization response is stored as the
                            // token's franchise; bank name and last four digits are stored empty
                            // on this path.
                            tokenizacion.tk_Franquicia = tokenizTarjetaResp.data.brand;
                            tokenizacion.tk_Identificacion = datosRegistro.identifiClient;
                            tokenizacion.tk_NombreBanco = "";
                            // Convert.ToInt32 turns a null string into 0 and throws
                            // FormatException on non-numeric text, so the installment value from
                            // the form must be numeric or null.
                            tokenizacion.tk_NumeroCuotas = Convert.ToInt32(continuarRec.ddlNCuotasWMP);
                            tokenizacion.tk_TokenId = userResponse;
                            tokenizacion.tk_UltimosCuatro = "";
                            // The token is stored inactive. This same in-memory object is later
                            // the lookup key for GetTokenByIdTokenINACTIVO, so the fields set here
                            // also drive that lookup.
                            tokenizacion.tk_Activa = false;
                            // The payment source id is kept as text next to the token id, so the
                            // stored row links both gateway identifiers; TIPO_DE_PAGO_WOMPI
                            // records CARD here and NEQUI in the other branch.
                            tokenizacion.ID_FUENTE_DE_PAGO_WOMPI = fuenteDeTarjeta.data.id.ToString();
                            tokenizacion.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;

                            // A false result from InsertToken aborts with an exception. On success
                            // one audit row is written to the automatic-debit movement log naming
                            // the token, with full_name as the creating user.
                            if (token_bll.InsertToken(tokenizacion))
                            {
                               
                                LogMovimientoDebitoAutomatico Data_Ope_Mov_Log = new LogMovimientoDebitoAutomatico();
                                LogMovimientoDebitoAutomaticoBll Log_Mo_Da_Au_Bll = new LogMovimientoDebitoAutomaticoBll();

                                Data_Ope_Mov_Log.cdgimnasio = datosRegistro.cdgimnasio;
                                Data_Ope_Mov_Log.IdentificacionCliente = datosRegistro.identifiClient;
                                Data_Ope_Mov_Log.FechaCreacion = DateTime.Now;
                                Data_Ope_Mov_Log.UsuarioCreacion = full_name;
                                Data_Ope_Mov_Log.Descripcion = "Tokenizacion Wompi: " + userResponse;
                                // The result of the log insert is not checked, so a failed log
                                // write does not stop the flow.
                                Log_Mo_Da_Au_Bll.Insert(Data_Ope_Mov_Log);
                                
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
                        // The subscription row is approved and marked used before the recurring
                        // row is built. Because pelTrans copies CodigoPasarela and
                        // tran_intTransactionId from transact afterwards, the recurring row
                        // receives "06" and 1, not the values originally loaded.
                        transact.tran_strEstado = "APROBADA";
                        transact.tran_strReasonText = "Aprobada";
                        transact.tran_strReasonCode = "";
                        // The subscription now records the card token, the same value later stored
                        // as the recurring row's token and passed to the saved debit.
                        transact.tran_strTokenUtilizado = userResponse;
                        transact.tran_LlaveMD5 = "";
                        transact.CodigoPasarela = "06";
                        transact.tran_intTransactionId = 1;
                        transact.tran_bitUsada = true;

                        // If this update fails the method throws and the token row inserted above
                        // stays in place, since nothing here undoes earlier writes.
                        if (transactBll.updateTransaction(transact))
                        {
                            // Recurring reference: a twelve-digit local timestamp (two-digit year
                            // through seconds) followed directly by the gym code and the client
                            // identification, with no separator. For gym 7 and client 1010 it is
                            // those twelve digits then "71010". The same gym and client within the
                            // same second give the same reference.
                            string cusCode = DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio + datosRegistro.identifiClient;

                            // The recurring header mostly copies the subscription header; the
                            // status query later rewrites its state, reason, currency, franchise
                            // and authorization fields.
                            PEL_Transaccion pelTrans = new PEL_Transaccion();
                            PEL_TransaccionDetalle pelTransDet = new PEL_TransaccionDetalle();
                            // DATOS GENERALES
                            pelTrans.tran_strReferencia = cusCode;
                            // RECURRENTE marks this row as the charge, separate from the
                            // subscription row it was copied from.
                            pelTrans.tran_strTipoPago = "RECURRENTE";
                            pelTrans.tran_dtmFecha = DateTime.Now;
                            pelTrans.tran_strTokenUtilizado = userResponse;
                            // This empty value is overwritten further down by the copy from
                            // transact, so the subscription's value is the one stored.
                            pelTrans.ReferenceCollcet = "";
                            pelTrans.AccountID = transact.AccountID;
                            pelTrans.bits_replica = "111111111111111111111111111111";
                            pelTrans.cdgimnasio = transact.cdgimnasio;
                            pelTrans.CodigoPasarela = transact.CodigoPasarela;
                            pelTrans.cokie = transact.cokie;
                            pelTrans.LastDigits = transact.LastDigits;
                            pelTrans.MerchantID = transact.MerchantID;
                            pelTrans.MonthExpirate = transact.MonthExpirate;
                            pelTrans.PaymentMethodID = transact.PaymentMethodID;
                            pelTrans.Quote = transact.Quote;
                            pelTrans.ReferenceCollcet = transact.ReferenceCollcet;
                            pelTrans.sessionID = transact.sessionID;
                            // The new row starts unused, while the subscription row was just
                            // marked used; the rejected outcomes later read the subscription back
                            // by its reference and change it again.
                            pelTrans.tran_bitUsada = false;
                            pelTrans.tran_Identificador = transact.tran_Identificador;
                            pelTrans.tran_intTransactionId = transact.tran_intTransactionId;
                            pelTrans.tran_LlaveMD5 = "";
                            pelTrans.tran_LlaveTransaccional = transact.tran_LlaveTransaccional;
                            pelTrans.tran_modificado = 1;
                            pelTrans.tran_PaymentGatewayId = transact.tran_PaymentGatewayId;
                            pelTrans.tran_strAutorizacion_CUS = "";
                            // The franchise starts as the literal CARD; every status outcome below
                            // replaces it with the brand from the query, which may be null.
                            pelTrans.tran_strCodigoFranquicia = "CARD";
                            // The recurring row starts as PENDIENTE and keeps that state if the
                            // status query or anything before it throws.
                            pelTrans.tran_strEstado = "PENDIENTE";
                            pelTrans.tran_strMedioPago = "TC";
                            pelTrans.tran_strNombreBanco = "";
                            pelTrans.tran_strReasonCode = "";
                            pelTrans.tran_strReasonText = "";
                            pelTrans.tran_strTipoMoneda = "";
                            pelTrans.YearExpirate = transact.YearExpirate;
                            pelTrans.strTransactionId = transact.strTransactionId;

                            // DATOS DEL DETALLE
                            pelTransDet.FK_strReferencia = cusCode;
                            // The detail is keyed to the new reference through FK_strReferencia
                            // and copies every amount, date, plan, branch and membership field
                            // from the subscription detail.
                            pelTransDet.bits_replica = "111111111111111111111111111111";
                            pelTransDet.cdgimnasio = transactionDetalle.cdgimnasio;
                            pelTransDet.det_dcmCommissionValueDA_CI = transactionDetalle.det_dcmCommissionValueDA_CI;
                            pelTransDet.det_dcmCommissionValueDA_SI = transactionDetalle.det_dcmCommissionValueDA_SI;
                            pelTransDet.det_dcmValorAdi_CI = transactionDetalle.det_dcmValorAdi_CI;
                            pelTransDet.det_dcmValorAdi_SI = transactionDetalle.det_dcmValorAdi_SI;
                            pelTransDet.det_dcmValorAdmin_CI = transactionDetalle.det_dcmValorAdmin_CI;
                            pelTransDet.det_dcmValorAdmin_SI = transactionDetalle.det_dcmValorAdmin_SI;
                            // This copied with-tax value is the amount charged, so the recurring
                            // charge always equals the subscription detail's det_dcmValor_CI.
                            pelTransDet.det_dcmValor_CI = transactionDetalle.det_dcmValor_CI;
                            pelTransDet.det_dcmValor_SI = transactionDetalle.det_dcmValor_SI;
                            pelTransDet.det_dtmFechaInicio = transactionDetalle.det_dtmFechaInicio;
                            pelTransDet.det_intAdminCashingId = transactionDetalle.det_intAdminCashingId;
                            pelTransDet.det_intIdPlan = transactionDetalle.det_intIdPlan;
                            pelTransDet.det_intIdSucursal = transactionDetalle.det_intIdSucursal;
                            // Both new rows carry a modified flag of 1 and the same replication
                            // string, set identically on header and detail.
                            pelTransDet.det_modificado = 1;
                            pelTransDet.det_strCodigoConvenio = transactionDetalle.det_strCodigoConvenio;
                            pelTransDet.det_strCodigoPromoActividad = transactionDetalle.det_strCodigoPromoActividad;
                            pelTransDet.det_strCodigoReferido = transactionDetalle.det_strCodigoReferido;
                            pelTransDet.det_strCorreoMembresia = transactionDetalle.det_strCorreoMembresia;
                            pelTransDet.det_strIdentificacion = transactionDetalle.det_strIdentificacion;
                            pelTransDet.det_strIdentificacionMemb = transactionDetalle.det_strIdentificacionMemb;
                            pelTransDet.det_strNombrePlan = transactionDetalle.det_strNombrePlan;
                            pelTransDet.det_strNombreSucursal = transactionDetalle.det_strNombreSucursal;
                            // The purchase type is fixed to PROCESO DE REGISTRO whatever type the
                            // subscription detail held.
                            pelTransDet.det_strTipoCompra = "PROCESO DE REGISTRO";


                            // The recurring row is stored before the charge because the rejected
                            // outcomes read it back by cusCode and would otherwise throw "No se
                            // encontro la Transacción". The charge amount is det_dcmValor_CI in
                            // cents, rounded half away from zero with no decimals: 125000.505
                            // gives 12500050.5, then "12500051"; 89900 gives "8990000".
                            if (transactBll.InsertTransaction(pelTrans, pelTransDet))//Inserta la transaccion nueva en BD (COBRO INICIAL)
                            {
                                // Realizo el cobro
                                statusBodyRecurrente = crearWompiRecurrencia(datosRegistro,cusCode, 2, tokenContrato,  userResponse, fuenteDeTarjeta.data.id, Math.Round(pelTransDet.det_dcmValor_CI * 100, MidpointRounding.AwayFromZero).ToString("0"), prefix, currency,
                                continuarRec.ddlNCuotasWMP, continuarRec.Tipo);

                                // Blocks the request thread for five seconds between creating the
                                // charge and querying it. Whatever state the gateway reports after
                                // that pause is what gets recorded, so a charge still in progress
                                // comes back PENDING and takes the pending path.
                                System.Threading.Thread.Sleep(5000);
                               
                                // A false result from crearWompiRecurrencia skips the status query
                                // and throws, leaving the token, the approved subscription and the
                                // PENDIENTE recurring row as already written.
                                if (statusBodyRecurrente)
                                {
                                    // Consulto si el cobro fue APROVADO, RECHAZADO, PENDIENTE O ERROR, depende de lo que me responda esta api se guardan los datos en nuestra BD y se cambian el estado en la tabla transacciones
                                    consultarTRSResp = pagosWompi.consultaTransaccionReferencia(cusCode, datosRegistro);
                                    // The query is by the cusCode reference and only the first
                                    // element of data is examined. An empty data array makes
                                    // data[0] throw. The raw JSON text stays in consultarTRSResp
                                    // for the catch-all branch.
                                    entidadResp = JsonConvert.DeserializeObject<EntidadConsultaTransaccionWompi>(consultarTRSResp);


                                    // CASO 1: APROBADA
                                    if (entidadResp.data[0].status == "APPROVED")
                                    {
                                        // 1. BORRO CUALQUIER TOKEN INACTIVO PARA DEBITOS AUTOMATICOS QUE ME ESTE TARJETA CON LA MISMAS IDENTIFICACION QUE LA DEL CLIENTE
                                        PEL_Tokens tokenBorrar = new PEL_Tokens();
                                        // The token object built above is the lookup key. If a
                                        // matching inactive record comes back it is passed to
                                        // updateTokenEstado; when none is found this step is
                                        // skipped without error.
                                        tokenBorrar = token_bll.GetTokenByIdTokenINACTIVO(tokenizacion);
                                        if (tokenBorrar != null)
                                        {
                                            token_bll.updateTokenEstado(tokenBorrar);
                                        }
                                        // 2. Guardo el DEBITO AUTOMATICO APROVADO
                                        int idTransGuardada = 0;
                                        // The saved automatic-debit id must be positive. Zero or
                                        // less aborts before the payment row is updated, after the
                                        // token step has already run.
                                        idTransGuardada = saveAutomaticDebitWompi(cusCode,datosRegistro.cdgimnasio, userResponse);
                                        // 3. Actualizo el detalle la compra
                                        if (idTransGuardada > 0)//Si se pudo guardar el Pago
                                        {
                                            // The in-memory detail, not a fresh database read, is
                                            // linked to the saved debit id, so it still holds the
                                            // values copied from the subscription.
                                            updateAutomaticDebit(pelTransDet, idTransGuardada);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                        }
                                        // 4. Actualizo transaccion de pago
                                        pelTrans.tran_strEstado = "APROBADA";
                                        // The gateway transaction id is stored both as reason code
                                        // and as authorization, and the status text becomes the
                                        // reason text.
                                        pelTrans.tran_strReasonCode = entidadResp.data[0].id;
                                        pelTrans.tran_strReasonText = entidadResp.data[0].status;
                                        // For cards the brand goes into the currency column with
                                        // null mapped to an empty string, while the franchise
                                        // column below takes the brand as-is, null included.
                                        pelTrans.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                        pelTrans.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;
                                        pelTrans.tran_strAutorizacion_CUS = entidadResp.data[0].id;
                                        // Invoice and client activation happen only after the
                                        // payment row is saved as approved. A failure at any later
                                        // step throws, and every earlier write stays committed.
                                        if (transactBll.updateTransaction(pelTrans))
                                        {
                                            // 5. Creo la factura para el cliente
                                            if (generateInvoice(cusCode, datosRegistro.cdgimnasio))
                                            {
                                                // 6. Cambio el estado del cliente de AR (PASA AUTODETERMNADO COMO EL PILAS)
                                                gim_clientes cliente = new gim_clientes();
                                                // The client is found by the detail's
                                                // identification; if that returns null, a second
                                                // lookup by identification string and gym is tried.
                                                // If both return null, setting cli_estado raises
                                                // NullReferenceException.
                                                ClientesBll cliBll = new ClientesBll(datosRegistro.cdgimnasio);
                                                cliente = cliBll.GetClienteByIdentificacion(transactionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                if (cliente == null)
                                                {
                                                    cliente = cliBll.GetClienteByIdentificacionStringYGym(transactionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                }
                                                // Setting cli_estado to true is the only change made
                                                // to the client record on this path.
                                                cliente.cli_estado = true;

                                                if (cliBll.UpdateCliente(cliente))//Si se cambio el estado del cliente, redirecciono a la ventana principal
                                                {
                                                    // The reference is appended with '&', so
                                                    // redirect_url must already carry a query string;
                                                    // for a URL ending in "?g=3" the result ends in
                                                    // "?g=3&refTranWMP=" followed by cusCode.
                                                    errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                    return errorResponse;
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
                                    // CASO 2: PENDIENTE
                                    else if (entidadResp.data[0].status == "PENDING")
                                    {
                                        // 1. BORRO CUALQUIER TOKEN INACTIVO PARA DEBITOS AUTOMATICOS QUE ME ESTE TARJETA CON LA MISMAS IDENTIFICACION QUE LA DEL CLIENTE
                                        PEL_Tokens tokenBorrar = new PEL_Tokens();
                                        // The pending path runs the same inactive-token step but
                                        // saves no automatic debit and creates no invoice; it
                                        // records PENDIENTE with the gateway id and status.
                                        tokenBorrar = token_bll.GetTokenByIdTokenINACTIVO(tokenizacion);
                                        if (tokenBorrar != null)
                                        {
                                            token_bll.updateTokenEstado(tokenBorrar);
                                        }
                                        // 5. Actualizo transaccion de pago
                                        pelTrans.tran_strEstado = "PENDIENTE";
                                        pelTrans.tran_strReasonCode = entidadResp.data[0].id;
                                        pelTrans.tran_strReasonText = entidadResp.data[0].status;
                                        // As in the approved card path, the currency column
                                        // receives the brand with null mapped to empty, and the
                                        // franchise below receives it unchanged.
                                        pelTrans.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                        pelTrans.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;
                                        pelTrans.tran_strAutorizacion_CUS = entidadResp.data[0].id;
                                        // Only after the payment row is stored as PENDIENTE is the
                                        // client activated; a failed update throws and leaves the
                                        // client unchanged.
                                        if (transactBll.updateTransaction(pelTrans))
                                        {
                                            // 6. Cambio el estado del cliente de AR a SA
                                            gim_clientes cliente = new gim_clientes();
                                            ClientesBll cliBll = new ClientesBll(datosRegistro.cdgimnasio);
                                            cliente = cliBll.GetClienteByIdentificacion(transactionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                            if (cliente == null)
                                            {
                                                cliente = cliBll.GetClienteByIdentificacionStringYGym(transactionDetalle.det_strIdentificacion,datosRegistro.cdgimnasio);
                                            }
                                            // A pending charge activates the client exactly like
                                            // an approved one, so the client state does not tell
                                            // the two outcomes apart; only the recurring row does.
                                            cliente.cli_estado = true;

                                            if (cliBll.UpdateCliente(cliente))//Si se cambio el estado del cliente, redirecciono a la ventana principal
                                            {
                                                // The same redirect as the approved path is
                                                // returned, so the caller reads the outcome from the
                                                // row referenced by refTranWMP.
                                                errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                return errorResponse;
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
                                    // CASO 3: RECHAZADA
                                    else if (entidadResp.data[0].status == "DECLINED")
                                    {
                                        // 1. Actualizo la transaccion de SUBSCRIPCION a RECHAZADA
                                        PEL_Transaccion transacUpdSubs = new PEL_Transaccion();
                                        // The rejected paths read the subscription back by its
                                        // reference through the BIT_EN_TRUE lookup instead of
                                        // reusing transact, then overwrite the approval written
                                        // earlier with RECHAZADA and keep it marked used. A null
                                        // result throws.
                                        transacUpdSubs = transactBll.GetTransactionByReferenciaBIT_EN_TRUE(transact.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (transacUpdSubs != null)
                                        {
                                            transacUpdSubs.tran_strEstado = "RECHAZADA";
                                            transacUpdSubs.tran_strReasonText = "Rechazada";
                                            // The brand from the query lands in the subscription's
                                            // currency column, with null mapped to an empty
                                            // string.
                                            transacUpdSubs.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                            transacUpdSubs.tran_bitUsada = true;
                                            // Only if the subscription update succeeds is the
                                            // recurring row touched; a failure throws with both
                                            // rows still in their earlier state.
                                            if (transactBll.updateTransaction(transacUpdSubs))
                                            {
                                                // 5. Actualizo transaccion de pago
                                                PEL_Transaccion transacUpdRecurrencia = new PEL_Transaccion();
                                                // The recurring row is read back from the database
                                                // by cusCode rather than updating pelTrans in
                                                // memory; its reason code and authorization remain
                                                // empty on this path.
                                                transacUpdRecurrencia = transactBll.GetTransactionByReferencia(cusCode, datosRegistro.cdgimnasio);
                                                if (transacUpdRecurrencia != null)
                                                {
                                                    transacUpdRecurrencia.tran_strEstado = "RECHAZADA";
                                                    transacUpdRecurrencia.tran_strReasonText = "Rechazada";
                                                    transacUpdRecurrencia.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                    transacUpdRecurrencia.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;
                                                    if (transactBll.updateTransaction(transacUpdRecurrencia))
                                                    {
                                                        // A declined charge still returns the redirect
                                                        // rather than throwing, so the caller is sent on
                                                        // with the reference and the stored RECHAZADA state
                                                        // tells the outcome.
                                                        errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                        return errorResponse;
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
                                    // CASO 4: VOIDED
                                    else if (entidadResp.data[0].status == "VOIDED")
                                    {
                                        // 1. Actualizo la transaccion de SUBSCRIPCION a RECHAZADA
                                        PEL_Transaccion transacUpdSubs = new PEL_Transaccion();
                                        // Voided charges follow the declined handling, except the
                                        // subscription's reason text is VOIDED. Here the brand is
                                        // assigned directly on both rows, so a null brand stays
                                        // null instead of becoming an empty string.
                                        transacUpdSubs = transactBll.GetTransactionByReferenciaBIT_EN_TRUE(transact.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (transacUpdSubs != null)
                                        {
                                            transacUpdSubs.tran_strEstado = "RECHAZADA";
                                            transacUpdSubs.tran_strReasonText = "VOIDED";
                                            transacUpdSubs.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand;
                                            transacUpdSubs.tran_bitUsada = true;
                                            if (transactBll.updateTransaction(transacUpdSubs))
                                            {
                                                // 5. Actualizo transaccion de pago
                                                PEL_Transaccion transacUpdRecurrencia = new PEL_Transaccion();
                                                transacUpdRecurrencia = transactBll.GetTransactionByReferencia(cusCode, datosRegistro.cdgimnasio);
                                                if (transacUpdRecurrencia != null)
                                                {
                                                    // The recurring row's reason text is Rechazada here
                                                    // too, so on that row a voided charge reads the same
                                                    // as a declined one.
                                                    transacUpdRecurrencia.tran_strEstado = "RECHAZADA";
                                                    transacUpdRecurrencia.tran_strReasonText = "Rechazada";
                                                    transacUpdRecurrencia.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand;
                                                    transacUpdRecurrencia.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;
                                                    if (transactBll.updateTransaction(transacUpdRecurrencia))
                                                    {
                                                        // As with declined charges, the caller gets the
                                                        // redirect and must read the row to learn the
                                                        // result.
                                                        errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                        return errorResponse;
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
                                    // CASO 5: ERROR O CUALQUIER OTRO CASO
                                    else
                                    {

                                        // 1. Actualizo la transaccion de SUBSCRIPCION a RECHAZADA
                                        PEL_Transaccion transacUpdSubs = new PEL_Transaccion();
                                        // Any other status, including ERROR, takes this path with
                                        // the same two-row rejection as declined charges.
                                        transacUpdSubs = transactBll.GetTransactionByReferenciaBIT_EN_TRUE(transact.tran_strReferencia, datosRegistro.cdgimnasio);
                                        if (transacUpdSubs != null)
                                        {
                                            transacUpdSubs.tran_strEstado = "RECHAZADA";
                                            // The subscription's reason text holds "ERROR: "
                                            // followed by the full raw JSON of the query, so its
                                            // length depends on the gateway response.
                                            transacUpdSubs.tran_strReasonText = "ERROR: " + consultarTRSResp;
                                            transacUpdSubs.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                            transacUpdSubs.tran_bitUsada = true;
                                            if (transactBll.updateTransaction(transacUpdSubs))
                                            {
                                                // 5. Actualizo transaccion de pago
                                                PEL_Transaccion transacUpdRecurrencia = new PEL_Transaccion();
                                                transacUpdRecurrencia = transactBll.GetTransactionByReferencia(cusCode, datosRegistro.cdgimnasio);
                                                if (transacUpdRecurrencia != null)
                                                {
                                                    // The recurring row is read back by cusCode and
                                                    // rejected like in the other failure branches, with
                                                    // Rechazada as its reason text.
                                                    transacUpdRecurrencia.tran_strEstado = "RECHAZADA";
                                                    transacUpdRecurrencia.tran_strReasonText = "Rechazada";
                                                    transacUpdRecurrencia.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                    transacUpdRecurrencia.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;

                                                    if (transactBll.updateTransaction(transacUpdRecurrencia))
                                                    {
                                                        // Even a gateway error ends in the redirect, not an
                                                        // exception, once both rows are updated.
                                                        errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                        return errorResponse;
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
                                    // Reached when crearWompiRecurrencia returns false; no status
                                    // query has been made.
                                    throw new Exception("No hubo respuesta al crear la Transacción de cobro en la API de Wompi");
                                }
                            }
                            else
                            {
                                // Reached when the recurring header and detail could not be
                                // inserted; no charge was attempted.
                                throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                            }

                        }
                        else
                        {
                            // Reached when the subscription update failed; the token row from this
                            // call remains.
                            throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                        }
                    }
                    else if (status == "" || status == null)
                    {
                        // An empty or null source status and any status other than AVAILABLE throw
                        // the same message, so the caller cannot tell these cases apart.
                        throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                    }
                    else
                    {
                        throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                    }
                }
                else
                {
                    // Reached when the card token id is empty or null; no source was created and
                    // nothing was stored.
                    throw new Exception("No se pudo Tokenizar la tarjeta de Crédito del cliente");
                }

            }
            // DEBITOS AUTOMATICOS CON NEQUI
            else if (continuarRec.Tipo == "NEQUI")
            {

                // Nequi path: the phone number is tokenized, and the token's data.id is used for
                // the status lookup, the payment source, the local token row, both transaction
                // rows and the saved debit.
                tomezinarCelResp = pagosWompi.tokenizarNumeroCelularWompi(datosRegistro.cdgimnasio, datosRegistro.idBranch,
                     continuarRec.txtCuentaNequi);
                respuestaFuenteNequi = tomezinarCelResp.data.id;
                if (tomezinarCelResp != null)
                {
                    // Unlike the card token, the phone token has its own approval state; its
                    // status comes back as raw JSON and must be non-empty before it is parsed.
                    consultarStatusTokenReponse = pagosWompi.getStatusNumeroCelTokenizado(datosRegistro.cdgimnasio, datosRegistro.idBranch, respuestaFuenteNequi);
                    if (consultarStatusTokenReponse != null && consultarStatusTokenReponse != "")
                    {
                        // The parsed data.status picks one of three outcomes: APPROVED continues,
                        // PENDING and anything else throw with different messages.
                        entityCelTokenWompi = JsonConvert.DeserializeObject<EntidadConsultaTokenCelWompi>(consultarStatusTokenReponse);
                        // CASO 1: STATUS APROVADO
                        if (entityCelTokenWompi.data.status == "APPROVED")
                        {
                            // Only an APPROVED phone token gets a payment source, created with the
                            // acceptance token and customer email as for cards.
                            fuenteDeNequi = pagosWompi.crearFuentePagoWompiNequi(tokenContrato, datosRegistro.cdgimnasio, datosRegistro.idBranch, respuestaFuenteNequi,
                        continuarRec.Tipo, customer_email);
                            // The source must report AVAILABLE; any other value, null and empty
                            // included, ends in the exception at the end of this block.
                            status = fuenteDeNequi.data.status;

                            // Caaso 1, si el pago se crea sin restricciones
                            if (status == "AVAILABLE")
                            {
                                PEL_Tokens tokenizacion = new PEL_Tokens();
                                PEL_Tokens tokenBlogeo = new PEL_Tokens();
                                PEL_TokenBll token_bll = new PEL_TokenBll();
                                // Same duplicate guard as the card path: an existing row with this
                                // token id makes the method throw before anything is written.
                                tokenBlogeo = token_bll.GetTokenByIdToken(respuestaFuenteNequi);
                                if (tokenBlogeo == null)
                                {
                                    tokenizacion.cdgimnasio = datosRegistro.cdgimnasio;
                                    // Nequi tokens are stored with franchise NEQUI and a fixed
                                    // single installment, since no installment value is read from
                                    // the form on this path.
                                    tokenizacion.tk_Franquicia = "NEQUI";
                                    tokenizacion.tk_Identificacion = datosRegistro.identifiClient;
                                    tokenizacion.tk_NombreBanco = "";
                                    tokenizacion.tk_NumeroCuotas = 1;
                                    tokenizacion.tk_TokenId = respuestaFuenteNequi;
                                    tokenizacion.tk_UltimosCuatro = "";
                                    tokenizacion.tk_Activa = false;
                                    tokenizacion.ID_FUENTE_DE_PAGO_WOMPI = fuenteDeNequi.data.id.ToString();
                                    tokenizacion.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;

                                    // Insert failure throws; success writes one movement-log row
                                    // naming the phone token, with the creating user taken from
                                    // full_name.
                                    if (token_bll.InsertToken(tokenizacion))
                                    {
                                        LogMovimientoDebitoAutomatico Data_Ope_Mov_Log = new LogMovimientoDebitoAutomatico();
                                        LogMovimientoDebitoAutomaticoBll Log_Mo_Da_Au_Bll = new LogMovimientoDebitoAutomaticoBll();

                                        Data_Ope_Mov_Log.cdgimnasio = datosRegistro.cdgimnasio;
                                        Data_Ope_Mov_Log.IdentificacionCliente = datosRegistro.identifiClient;
                                        Data_Ope_Mov_Log.FechaCreacion = DateTime.Now;
                                        Data_Ope_Mov_Log.UsuarioCreacion = full_name;
                                        Data_Ope_Mov_Log.Descripcion = "Tokenizacion Wompi con Nequi: " + respuestaFuenteNequi;
                                        Log_Mo_Da_Au_Bll.Insert(Data_Ope_Mov_Log);
                                        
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
                                // As in the card path, the subscription is approved and marked
                                // used before the recurring copy is built, so the copy inherits
                                // "06" and 1.
                                transact.tran_strEstado = "APROBADA";
                                transact.tran_strReasonText = "Aprobada";
                                transact.tran_strReasonCode = "";
                                transact.tran_strTokenUtilizado = respuestaFuenteNequi;
                                transact.tran_LlaveMD5 = "";
                                transact.CodigoPasarela = "06";
                                transact.tran_intTransactionId = 1;
                                transact.tran_bitUsada = true;

                                if (transactBll.updateTransaction(transact))
                                {
                                    // Same reference format as the card path: twelve timestamp
                                    // digits, then gym code and client identification run
                                    // together.
                                    string cusCode = DateTime.Now.ToString("yyMMddHHmmss") + datosRegistro.cdgimnasio + datosRegistro.identifiClient;

                                    PEL_Transaccion pelTrans = new PEL_Transaccion();
                                    PEL_TransaccionDetalle pelTransDet = new PEL_TransaccionDetalle();
                                    // DATOS GENERALES
                                    pelTrans.tran_strReferencia = cusCode;
                                    pelTrans.tran_strTipoPago = "RECURRENTE";
                                    pelTrans.tran_dtmFecha = DateTime.Now;
                                    // The recurring row records the phone token, matching the
                                    // token stored on the subscription row just above.
                                    pelTrans.tran_strTokenUtilizado = respuestaFuenteNequi;
                                    pelTrans.ReferenceCollcet = "";
                                    pelTrans.AccountID = transact.AccountID;
                                    pelTrans.bits_replica = "111111111111111111111111111111";
                                    pelTrans.cdgimnasio = transact.cdgimnasio;
                                    pelTrans.CodigoPasarela = transact.CodigoPasarela;
                                    pelTrans.cokie = transact.cokie;
                                    pelTrans.LastDigits = transact.LastDigits;
                                    pelTrans.MerchantID = transact.MerchantID;
                                    pelTrans.MonthExpirate = transact.MonthExpirate;
                                    pelTrans.PaymentMethodID = transact.PaymentMethodID;
                                    pelTrans.Quote = transact.Quote;
                                    pelTrans.ReferenceCollcet = transact.ReferenceCollcet;
                                    pelTrans.sessionID = transact.sessionID;
                                    pelTrans.tran_bitUsada = false;
                                    pelTrans.tran_Identificador = transact.tran_Identificador;
                                    pelTrans.tran_intTransactionId = transact.tran_intTransactionId;
                                    pelTrans.tran_LlaveMD5 = "";
                                    pelTrans.tran_LlaveTransaccional = transact.tran_LlaveTransaccional;
                                    pelTrans.tran_modificado = 1;
                                    pelTrans.tran_PaymentGatewayId = transact.tran_PaymentGatewayId;
                                    pelTrans.tran_strAutorizacion_CUS = "";
                                    // Apart from the token, the recurring header differs from the
                                    // card path only in the fixed NEQUI franchise; the payment
                                    // medium is still TC.
                                    pelTrans.tran_strCodigoFranquicia = "NEQUI";
                                    pelTrans.tran_strEstado = "PENDIENTE";
                                    pelTrans.tran_strMedioPago = "TC";
                                    pelTrans.tran_strNombreBanco = "";
                                    pelTrans.tran_strReasonCode = "";
                                    pelTrans.tran_strReasonText = "";
                                    pelTrans.tran_strTipoMoneda = "";
                                    pelTrans.YearExpirate = transact.YearExpirate;
                                    pelTrans.strTransactionId = transact.strTransactionId;

                                    // DATOS DEL DETALLE
                                    pelTransDet.FK_strReferencia = cusCode;
                                    pelTransDet.bits_replica = "111111111111111111111111111111";
                                    pelTransDet.cdgimnasio = transactionDetalle.cdgimnasio;
                                    pelTransDet.det_dcmCommissionValueDA_CI = transactionDetalle.det_dcmCommissionValueDA_CI;
                                    pelTransDet.det_dcmCommissionValueDA_SI = transactionDetalle.det_dcmCommissionValueDA_SI;
                                    pelTransDet.det_dcmValorAdi_CI = transactionDetalle.det_dcmValorAdi_CI;
                                    pelTransDet.det_dcmValorAdi_SI = transactionDetalle.det_dcmValorAdi_SI;
                                    pelTransDet.det_dcmValorAdmin_CI = transactionDetalle.det_dcmValorAdmin_CI;
                                    pelTransDet.det_dcmValorAdmin_SI = transactionDetalle.det_dcmValorAdmin_SI;
                                    // The charged amount is again the subscription detail's
                                    // det_dcmValor_CI, converted to cents when the charge is
                                    // created.
                                    pelTransDet.det_dcmValor_CI = transactionDetalle.det_dcmValor_CI;
                                    pelTransDet.det_dcmValor_SI = transactionDetalle.det_dcmValor_SI;
                                    pelTransDet.det_dtmFechaInicio = transactionDetalle.det_dtmFechaInicio;
                                    pelTransDet.det_intAdminCashingId = transactionDetalle.det_intAdminCashingId;
                                    pelTransDet.det_intIdPlan = transactionDetalle.det_intIdPlan;
                                    pelTransDet.det_intIdSucursal = transactionDetalle.det_intIdSucursal;
                                    pelTransDet.det_modificado = 1;
                                    pelTransDet.det_strCodigoConvenio = transactionDetalle.det_strCodigoConvenio;
                                    pelTransDet.det_strCodigoPromoActividad = transactionDetalle.det_strCodigoPromoActividad;
                                    pelTransDet.det_strCodigoReferido = transactionDetalle.det_strCodigoReferido;
                                    pelTransDet.det_strCorreoMembresia = transactionDetalle.det_strCorreoMembresia;
                                    pelTransDet.det_strIdentificacion = transactionDetalle.det_strIdentificacion;
                                    pelTransDet.det_strIdentificacionMemb = transactionDetalle.det_strIdentificacionMemb;
                                    pelTransDet.det_strNombrePlan = transactionDetalle.det_strNombrePlan;
                                    pelTransDet.det_strNombreSucursal = transactionDetalle.det_strNombreSucursal;
                                    pelTransDet.det_strTipoCompra = "PROCESO DE REGISTRO";

                                    // Same insert-before-charge order and cents conversion as the
                                    // card path; here the charge is created against the Nequi
                                    // payment source id.
                                    if (transactBll.InsertTransaction(pelTrans, pelTransDet))//Inserta la transaccion nueva en BD (COBRO INICIAL)
                                    {
                                        // Realizo el cobro
                                        statusBodyRecurrente = crearWompiRecurrencia(datosRegistro, cusCode, 2, tokenContrato, userResponse, fuenteDeNequi.data.id, Math.Round(pelTransDet.det_dcmValor_CI * 100, MidpointRounding.AwayFromZero).ToString("0"), prefix, currency,
                                        continuarRec.ddlNCuotasWMP, continuarRec.Tipo);

                                        // Same five-second blocking pause before the status query.
                                        System.Threading.Thread.Sleep(5000);

                                        if (statusBodyRecurrente)
                                        {
                                            // Consulto si el cobro fue APROVADO, RECHAZADO, PENDIENTE O ERROR, depende de lo que me responda esta api se guardan los datos en nuestra BD y se cambian el estado en la tabla transacciones
                                            consultarTRSResp = pagosWompi.consultaTransaccionReferencia(cusCode, datosRegistro);
                                            // Only data[0] of the parsed query is read; an empty
                                            // result array throws at the first status check.
                                            entidadResp = JsonConvert.DeserializeObject<EntidadConsultaTransaccionWompi>(consultarTRSResp);

                                            // CASO 1: APROBADA
                                            if (entidadResp.data[0].status == "APPROVED")
                                            {
                                                // 1. BORRO CUALQUIER TOKEN INACTIVO PARA DEBITOS AUTOMATICOS QUE ME ESTE TARJETA CON LA MISMAS IDENTIFICACION QUE LA DEL CLIENTE
                                                PEL_Tokens tokenBorrar = new PEL_Tokens();
                                                // The inactive-token lookup again takes the token
                                                // object built on this path.
                                                tokenBorrar = token_bll.GetTokenByIdTokenINACTIVO(tokenizacion);
                                                if (tokenBorrar != null)
                                                {
                                                    token_bll.updateTokenEstado(tokenBorrar);
                                                }
                                                // 2. Guardo el DEBITO AUTOMATICO APROVADO
                                                int idTransGuardada = 0;
                                                // The saved automatic debit records the phone token;
                                                // a non-positive id aborts before the payment row is
                                                // updated.
                                                idTransGuardada = saveAutomaticDebitWompi(cusCode, datosRegistro.cdgimnasio, respuestaFuenteNequi);
                                                // 3. Actualizo el detalle la compra
                                                if (idTransGuardada > 0)//Si se pudo guardar el Pago
                                                {
                                                    updateAutomaticDebit(pelTransDet, idTransGuardada);
                                                }
                                                else
                                                {
                                                    throw new Exception("Ocurrio un problema al actualizar el debito automatico con Wompi");
                                                }
                                                // 4. Actualizo transaccion de pago
                                                pelTrans.tran_strEstado = "APROBADA";
                                                pelTrans.tran_strReasonCode = entidadResp.data[0].id;
                                                pelTrans.tran_strReasonText = entidadResp.data[0].status;
                                                // For Nequi the currency column takes the query's
                                                // currency field, with null mapped to empty, and the
                                                // franchise is the fixed NEQUI instead of a brand.
                                                pelTrans.tran_strTipoMoneda = entidadResp.data[0].currency == null ? "" : entidadResp.data[0].currency;
                                                pelTrans.tran_strCodigoFranquicia = "NEQUI";
                                                pelTrans.tran_strAutorizacion_CUS = entidadResp.data[0].id;
                                                // Invoice and client activation follow only a
                                                // successful update, in the same order as the card
                                                // path.
                                                if (transactBll.updateTransaction(pelTrans))
                                                {
                                                    // 5. Creo la factura para el cliente
                                                    if (generateInvoice(cusCode, datosRegistro.cdgimnasio))
                                                    {
                                                        // 6. Cambio el estado del cliente de AR (PASA AUTODETERMNADO COMO EL PILAS)
                                                        gim_clientes cliente = new gim_clientes();
                                                        // Same two-step client lookup as the card path; a
                                                        // null from both lookups fails at the cli_estado
                                                        // assignment.
                                                        ClientesBll cliBll = new ClientesBll(datosRegistro.cdgimnasio);
                                                        cliente = cliBll.GetClienteByIdentificacion(transactionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                        if (cliente == null)
                                                        {
                                                            cliente = cliBll.GetClienteByIdentificacionStringYGym(transactionDetalle.det_strIdentificacion,datosRegistro.cdgimnasio);
                                                        }
                                                        cliente.cli_estado = true;

                                                        if (cliBll.UpdateCliente(cliente))//Si se cambio el estado del cliente, redirecciono a la ventana principal
                                                        {
                                                            errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                            // Success returns the redirect with the reference
                                                            // appended after '&'.
                                                            return errorResponse;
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
                                            // CASO 2: PENDIENTE
                                            else if (entidadResp.data[0].status == "PENDING")
                                            {
                                                // 1. BORRO CUALQUIER TOKEN INACTIVO PARA DEBITOS AUTOMATICOS QUE ME ESTE TARJETA CON LA MISMAS IDENTIFICACION QUE LA DEL CLIENTE
                                                PEL_Tokens tokenBorrar = new PEL_Tokens();
                                                // The Nequi pending path mirrors the card one:
                                                // inactive-token step, PENDIENTE payment row, client
                                                // activation, no debit row and no invoice.
                                                tokenBorrar = token_bll.GetTokenByIdTokenINACTIVO(tokenizacion);
                                                if (tokenBorrar != null)
                                                {
                                                    token_bll.updateTokenEstado(tokenBorrar);
                                                }
                                                // 5. Actualizo transaccion de pago
                                                pelTrans.tran_strEstado = "PENDIENTE";
                                                pelTrans.tran_strReasonCode = entidadResp.data[0].id;
                                                pelTrans.tran_strReasonText = entidadResp.data[0].status;
                                                pelTrans.tran_strTipoMoneda = entidadResp.data[0].currency == null ? "" : entidadResp.data[0].currency;
                                                pelTrans.tran_strCodigoFranquicia = "NEQUI";
                                                pelTrans.tran_strAutorizacion_CUS = entidadResp.data[0].id;
                                                if (transactBll.updateTransaction(pelTrans))
                                                {
                                                    // 6. Cambio el estado del cliente de AR a SA
                                                    gim_clientes cliente = new gim_clientes();
                                                    ClientesBll cliBll = new ClientesBll(datosRegistro.cdgimnasio);
                                                    cliente = cliBll.GetClienteByIdentificacion(transactionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    if (cliente == null)
                                                    {
                                                        cliente = cliBll.GetClienteByIdentificacionStringYGym(transactionDetalle.det_strIdentificacion, datosRegistro.cdgimnasio);
                                                    }
                                                    // A pending Nequi charge activates the client just
                                                    // as an approved one does.
                                                    cliente.cli_estado = true;

                                                    if (cliBll.UpdateCliente(cliente))//Si se cambio el estado del cliente, redirecciono a la ventana principal
                                                    {
                                                        errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                        return errorResponse;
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
                                            // CASO 3: RECHAZADA
                                            else if (entidadResp.data[0].status == "DECLINED")
                                            {
                                                // 1. Actualizo la transaccion de SUBSCRIPCION a RECHAZADA
                                                PEL_Transaccion transacUpdSubs = new PEL_Transaccion();
                                                // Nequi rejections read the brand from
                                                // payment_method.extra like the card paths, mapping
                                                // null to empty on the currency column.
                                                transacUpdSubs = transactBll.GetTransactionByReferenciaBIT_EN_TRUE(transact.tran_strReferencia, datosRegistro.cdgimnasio);
                                                if (transacUpdSubs != null)
                                                {
                                                    transacUpdSubs.tran_strEstado = "RECHAZADA";
                                                    transacUpdSubs.tran_strReasonText = "Rechazada";
                                                    transacUpdSubs.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                    transacUpdSubs.tran_bitUsada = true;
                                                    if (transactBll.updateTransaction(transacUpdSubs))
                                                    {
                                                        // 5. Actualizo transaccion de pago
                                                        PEL_Transaccion transacUpdRecurrencia = new PEL_Transaccion();
                                                        // The recurring row is reloaded by cusCode, which
                                                        // exists because it was inserted before the charge.
                                                        transacUpdRecurrencia = transactBll.GetTransactionByReferencia(cusCode, datosRegistro.cdgimnasio);
                                                        if (transacUpdRecurrencia != null)
                                                        {
                                                            transacUpdRecurrencia.tran_strEstado = "RECHAZADA";
                                                            transacUpdRecurrencia.tran_strReasonText = "Rechazada";
                                                            transacUpdRecurrencia.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                            transacUpdRecurrencia.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;
                                                            if (transactBll.updateTransaction(transacUpdRecurrencia))
                                                            {
                                                                errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                                // A declined Nequi charge returns the redirect with
                                                                // the reference; the stored state carries the
                                                                // outcome.
                                                                return errorResponse;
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
                                            // CASO 4: VOIDED
                                            else if (entidadResp.data[0].status == "VOIDED")
                                            {
                                                // 1. Actualizo la transaccion de SUBSCRIPCION a RECHAZADA
                                                PEL_Transaccion transacUpdSubs = new PEL_Transaccion();
                                                // Voided Nequi charges are recorded like declined
                                                // ones, with VOIDED as the subscription's reason
                                                // text; on this path both brand assignments map null
                                                // to empty.
                                                transacUpdSubs = transactBll.GetTransactionByReferenciaBIT_EN_TRUE(transact.tran_strReferencia, datosRegistro.cdgimnasio);
                                                if (transacUpdSubs != null)
                                                {
                                                    transacUpdSubs.tran_strEstado = "RECHAZADA";
                                                    transacUpdSubs.tran_strReasonText = "VOIDED";
                                                    transacUpdSubs.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                    transacUpdSubs.tran_bitUsada = true;
                                                    if (transactBll.updateTransaction(transacUpdSubs))
                                                    {
                                                        // 5. Actualizo transaccion de pago
                                                        PEL_Transaccion transacUpdRecurrencia = new PEL_Transaccion();
                                                        transacUpdRecurrencia = transactBll.GetTransactionByReferencia(cusCode, datosRegistro.cdgimnasio);
                                                        if (transacUpdRecurrencia != null)
                                                        {
                                                            transacUpdRecurrencia.tran_strEstado = "RECHAZADA";
                                                            transacUpdRecurrencia.tran_strReasonText = "Rechazada";
                                                            transacUpdRecurrencia.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                            transacUpdRecurrencia.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;
                                                            if (transactBll.updateTransaction(transacUpdRecurrencia))
                                                            {
                                                                errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                                // The redirect is returned once both rows are
                                                                // rejected.
                                                                return errorResponse;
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
                                            // CASO 5: ERROR O CUALQUIER OTRO CASO
                                            else
                                            {
                                                // 1. Actualizo la transaccion de SUBSCRIPCION a RECHAZADA
                                                PEL_Transaccion transacUpdSubs = new PEL_Transaccion();
                                                // Catch-all for any other Nequi status; the
                                                // subscription's reason text is the fixed word
                                                // ERROR, without the raw gateway response.
                                                transacUpdSubs = transactBll.GetTransactionByReferenciaBIT_EN_TRUE(transact.tran_strReferencia, datosRegistro.cdgimnasio);
                                                if (transacUpdSubs != null)
                                                {
                                                    transacUpdSubs.tran_strEstado = "RECHAZADA";
                                                    transacUpdSubs.tran_strReasonText = "ERROR";
                                                    transacUpdSubs.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                    transacUpdSubs.tran_bitUsada = true;
                                                    if (transactBll.updateTransaction(transacUpdSubs))
                                                    {
                                                        // 5. Actualizo transaccion de pago
                                                        PEL_Transaccion transacUpdRecurrencia = new PEL_Transaccion();
                                                        transacUpdRecurrencia = transactBll.GetTransactionByReferencia(cusCode, datosRegistro.cdgimnasio);
                                                        if (transacUpdRecurrencia != null)
                                                        {
                                                            transacUpdRecurrencia.tran_strEstado = "RECHAZADA";
                                                            transacUpdRecurrencia.tran_strReasonText = "Rechazada";
                                                            transacUpdRecurrencia.tran_strTipoMoneda = entidadResp.data[0].payment_method.extra.brand == null ? "" : entidadResp.data[0].payment_method.extra.brand;
                                                            transacUpdRecurrencia.tran_strCodigoFranquicia = entidadResp.data[0].payment_method.extra.brand;

                                                            if (transactBll.updateTransaction(transacUpdRecurrencia))
                                                            {
                                                                errorResponse = redirect_url + "&refTranWMP=" + cusCode;
                                                                // As in every status branch, the outcome is returned
                                                                // as the redirect rather than an exception.
                                                                return errorResponse;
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
                                            // Reached when creating the Nequi charge returned
                                            // false; the recurring row stays PENDIENTE.
                                            throw new Exception("No hubo respuesta al crear la Transacción de cobro en la API de Wompi");
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the recurring rows could not be inserted;
                                        // the subscription is already approved at this point.
                                        throw new Exception("Ocurrio un error al Crear la Transacción RECURRENTE");
                                    }
                                }
                                else
                                {
                                    // Reached when the subscription update failed after the phone
                                    // token was stored.
                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                }

                            }
                            else
                            {
                                // Any source status other than AVAILABLE ends here, before
                                // anything is stored locally.
                                throw new Exception("No se pudo crear la fuente de pago con Nequi");
                            }
                        }
                        else if (entityCelTokenWompi.data.status == "PENDING")
                        {
                            // A PENDING phone token throws a message asking the client to approve
                            // in the Nequi account; no source or row has been created.
                            throw new Exception("Se esta esperando aprobar en tu cuenta de Nequi");
                        }
                        else
                        {
                            // Any other token status means the phone token was not created.
                            throw new Exception("No se creo el token del celular del cliente");
                        }
                    }
                    else
                    {
                        // An empty or null status response stops the flow before parsing.
                        throw new Exception("No hubo respuesta del estado del token del celular del cliente en Wompi");
                    }
                }
                else
                {
                    // Reached only when the tokenization response object itself is null.
                    throw new Exception("No se pudo Tokenizar el número de Ceulular del cliente");
                }

            }
            else
            {
                // Any Tipo other than the exact, case-sensitive strings CARD and NEQUI is rejected
                // here, after the subscription lookups and before any gateway call.
                throw new Exception("Solo hay pagos recurrentes con Wompi usando Trajetas de Crédito o NEQUI");
            }

        }
    }
}
