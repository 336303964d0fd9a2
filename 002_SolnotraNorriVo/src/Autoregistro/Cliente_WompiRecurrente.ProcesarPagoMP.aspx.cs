/*
 * Completes gym registration payments. The first path uses a promotional code:
 * saveTransactionCodPromo stores a PENDIENTE header and detail, processTransactionCodPromo
 * approves it and invoices it, and getAnswerPayPromo formats the receipt. The second path,
 * procesar_pagoMP, charges the stored plan amount for an existing pending reference through
 * MercadoPago. On approval it saves the card token, marks the subscription transaction used, and
 * creates a second, already approved charge transaction under a new reference. It then registers
 * automatic debit, invoices the charge and activates the client. Throughout, a transaction becomes
 * APROBADA before tran_bitUsada is set to true, and tran_bitUsada is set only after the next step
 * succeeds. Every failed step throws an Exception with a Spanish message, and writes already saved
 * stay in place.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Errores;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using System.Xml.Serialization;
using MercadoPago.Client;
using MercadoPago.Config;
using MercadoPago.Client.Payment;
using MercadoPago.Resource.Payment;
using MercadoPago.Error;


namespace Solnotra.NorriVo.Autoregistro {
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page {
        /// <summary>
        /// Inserts a new promo-code transaction in PENDIENTE state, together with its detail row,
        /// and returns true; an insert failure throws instead of returning false.
        /// </summary>
        private static bool saveTransactionCodPromo(eSessionPay sessionPay, DatosPago dp, bool renueve) {
            dLogs err = new dLogs();
            string methodPayName = "";
            // Maps the payment mode to a label: 1 gives UNICO, 2 gives RECURRENTE, 3 gives DEBITO
            // A TU CUENTA, and any other value leaves the label empty.
            switch (dp.automaticDebit) {
                case 1:
                    methodPayName = "UNICO";
                    break;
                case 2:
                    methodPayName = "RECURRENTE";
                    break;
                case 3:
                    methodPayName = "DEBITO A TU CUENTA";
                    break;
            }
            var fun = new Funciones();
            var dCommerceBll = new DataCommerceBll(dp.cdgimnasio);
            var dc = new eDataCommerce();
            // Commerce settings are chosen by gym, branch and payment mode, and their identifier,
            // keys and merchant, account and method ids are copied into the header.
            dc = dCommerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            var trans = new PEL_Transaccion();
            trans.cdgimnasio = dp.cdgimnasio;
            trans.tran_bitUsada = false;
            trans.tran_dtmFecha = DateTime.Now;
            // The numeric transaction id starts at 1, and the string id falls back to "1" when the
            // session carries no request id.
            trans.tran_intTransactionId = 1;
            trans.strTransactionId = (sessionPay.requestID_String == null) ? "1" : sessionPay.requestID_String;
            trans.tran_modificado = 1;
            trans.tran_strEstado = "PENDIENTE";
            trans.tran_strReferencia = dp.reference;
            trans.tran_strTipoPago = methodPayName;
            trans.tran_Identificador = dc.identifier;
            trans.tran_LlaveTransaccional = dc.transactionalKey;
            // For this path tran_LlaveMD5 holds the discounted total as text rather than a key.
            trans.tran_LlaveMD5 = dp.totalDescontado.ToString();
            trans.MerchantID = dc.merchantID;
            trans.AccountID = dc.accountID;
            trans.PaymentMethodID = dc.paymentMethodID;
            trans.tran_strAutorizacion_CUS = "";
            trans.tran_strCodigoFranquicia = "";
            trans.tran_strMedioPago = "0";
            trans.tran_strNombreBanco = "Codigo Promo";
            trans.tran_strReasonCode = "";
            trans.tran_strReasonText = "Aprobada";
            trans.tran_strTipoMoneda = "";
            trans.tran_strTokenUtilizado = "";
            trans.tran_PaymentGatewayId = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            var transDet = new PEL_TransaccionDetalle();
            transDet.cdgimnasio = dp.cdgimnasio;
            transDet.det_dcmValor_CI = dp.value_CI;
            transDet.det_dcmValor_SI = dp.value_SI;
            transDet.det_dcmValorAdi_CI = dp.valueAdi_CI;
            transDet.det_dcmValorAdi_SI = dp.valueAdi_SI;
            transDet.det_dtmFechaInicio = dp.initDate;
            transDet.det_intIdPlan = dp.idPlan;
            transDet.det_intIdSucursal = dp.idBranch;
            transDet.det_modificado = 1;
            transDet.det_strCodigoReferido = dp.referredCode;
            transDet.det_strCodigoConvenio = dp.aggreementCode;
            transDet.det_strCodigoPromoActividad = dp.actPromoCode;
            Funciones misFunciones = new Funciones();
            // A numeric idClient is stored as given. Otherwise the client is looked up by that
            // string, and the stored identification is used when found; for example, "ABC12"
            // resolving to a client with cli_identifi 1020 stores "1020". If no client is found,
            // the trimmed input is kept.
            if (misFunciones.IsNumeric(dp.idClient.Trim())) {
                transDet.det_strIdentificacion = dp.idClient.Trim();
            } else {
                gim_clientes dataCliente = new gim_clientes();
                ClientesBll cliBll = new ClientesBll(dp.cdgimnasio);
                dataCliente = cliBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (dataCliente != null) {
                    transDet.det_strIdentificacion = dataCliente.cli_identifi.ToString().Trim();
                } else {
                    transDet.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            transDet.det_strIdentificacionMemb = "";
            transDet.det_strNombrePlan = dp.namePLan;
            transDet.det_strNombreSucursal = dp.nameBranch;
            transDet.det_strTipoCompra = dp.description;
            transDet.FK_strReferencia = dp.reference;
            transDet.det_intAdminCashingId = dp.cashingAdminId;
            transDet.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            transDet.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // Header and detail are inserted in one call. A failed payment-log insert is only
            // written to the error log and still returns true.
            if (transBll.InsertTransaction(trans, transDet)) {
                LogPagosBll logBll = new LogPagosBll();
                if (logBll.InsertLogPago(trans.tran_strReferencia, trans.cdgimnasio, null, null, null) != 1) {
                    err.EscribirError("No se guardó el log de pago para la transacción" + trans.tran_strReferencia.ToString());
                }
                return true;
            } else {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió " +
                  "un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " +
                  trans.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Approves a pending promo transaction found by reference, invoices it and returns the
        /// receipt. The header and the detail must both exist, and the state must be PENDIENTE;
        /// anything else throws.
        /// </summary>
        private static eRespPago processTransactionCodPromo(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount, int valueTotal) {
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(cdgimnasio);

            PEL_Transaccion trans = new PEL_Transaccion();
            PEL_TransaccionDetalle transDet = new PEL_TransaccionDetalle();

            trans = transBll.GetTransactionByReferencia(reference, cdgimnasio);
            if (trans == null) {
                throw new Exception("No se encontró la transacción enviada");
            }

            transDet = transBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transDet == null) {
                throw new Exception("No se encontró la transacción enviada");
            }

            if (trans.tran_strEstado != null && trans.tran_strEstado == "PENDIENTE") {
                trans.tran_strEstado = "APROBADA";
                trans.tran_bitUsada = false;
                trans.tran_strMedioPago = "0";
                trans.tran_strReasonText = "Aprobada";
                // The order is: save as APROBADA with tran_bitUsada false, generate the invoice,
                // then set tran_bitUsada true and save again. A transaction marked used therefore
                // always has an invoice, while a failed invoice leaves it approved but unused.
                if (transBll.updateTransaction(trans)) {
                    if (generateInvoice(reference, cdgimnasio)) {
                        trans.tran_bitUsada = true;
                        if (transBll.updateTransaction(trans)) {
                            //Actualización del Codigo Promocional
                            if (transDet != null && transDet.det_strCodigoPromoActividad != null && transDet.det_strCodigoPromoActividad != "") {
                                validatePromotionalCodePromoUpdate(transDet.cdgimnasio, transDet.det_strCodigoPromoActividad, transDet.det_strIdentificacion);
                            }

                            gim_clientes datos = new gim_clientes();
                            ClientesBll cliBll = new ClientesBll(cdgimnasio);
                            // The receipt needs the client record, so a missing client throws even
                            // though the transaction is already approved and invoiced.
                            datos = cliBll.GetClienteByIdentificacion(transDet.det_strIdentificacion, cdgimnasio);
                            if (datos != null) {
                                return getAnswerPayPromo(trans, transDet, datos, renueve);
                            } else {
                                throw new Exception("Error en la respuesta");
                            }
                        } else {
                            throw new Exception("Error en la respuesta");
                        }
                    } else {
                        throw new Exception("Error en la respuesta");
                    }
                } else {
                    throw new Exception("Ocurrió un problema al consultar la transacción");
                }
            } else {
                throw new Exception("Ocurrió un problema al consultar la transacción");
            }
        }

        /// <summary>
        /// Builds the approval receipt from the transaction, its detail, the client and the gym
        /// record, reading the caller's IP and URLs from the current HTTP request.
        /// </summary>
        private static eRespPago getAnswerPayPromo(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve) {
            dLogs err = new dLogs();
            eRespPago eRespuesta = new eRespPago();
            var fun = new Funciones();
            GimnasioBll gbll = new GimnasioBll();
            gim_gimnasio datosG = gbll.GetGymById(TranDet.cdgimnasio);
            // The currency symbol defaults to "$" and is replaced by the branch's div_strSimbolo
            // only when that value is non-empty.
            string div = "$";
            var sucBll = new SucursalesBll();
            var dtDivisa = sucBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dtDivisa != null && dtDivisa.Rows.Count > 0) {
                if (dtDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0) {
                    div = dtDivisa.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            eRespuesta.ResultadoTran = "TRANSACCIÓN APROBADA";
            eRespuesta.MensajeNuevo = "Su pago ha sido realizado con éxito";
            eRespuesta.boton = "0";
            eRespuesta.IdGym = datosG.cdgimnasio.ToString();
            eRespuesta.Nit = datosG.gim_nit;
            eRespuesta.RazonSocial = datosG.gim_razon_social;

            decimal val;
            decimal iva;

            // With an admin cashing id above zero, the admin amounts are added in. For example,
            // Valor_CI 119, Valor_SI 100, Admin_CI 11.90 and Admin_SI 10 give val 130.90 and iva
            // 19 + 1.90 = 20.90. Without it, val is 119 and iva is 19.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0) {
                val = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                iva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            } else {
                val = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // "N2" formats with two decimals using the current culture's separators, so 130.9
            // shows as "$130.90" under an English culture.
            eRespuesta.Valor = div + val.ToString("N2");
            eRespuesta.Iva = div + iva.ToString("N2");
            eRespuesta.Fecha = Tran.tran_dtmFecha.ToString();
            eRespuesta.Banco = Tran.tran_strNombreBanco;
            eRespuesta.Descripcion = "PROCESO DE REGISTRO";
            eRespuesta.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            eRespuesta.Recibo = Tran.tran_intTransactionId.ToString();
            eRespuesta.Referencia = Tran.tran_strReferencia;
            eRespuesta.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            eRespuesta.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            eRespuesta.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            eRespuesta.Correo = cli.cli_mail;
            eRespuesta.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + datosG.gim_telefono + " o vía email: " + datosG.gim_mail;
            eRespuesta.MedioPago = Tran.tran_strMedioPago;
            eRespuesta.Plan = TranDet.det_strNombrePlan;
            eRespuesta.Sucursal = TranDet.det_strNombreSucursal;

            // Branches in pre-opening show a fixed text instead of a date; otherwise the start
            // date uses the long date pattern "D".
            if (fun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio)) {
                eRespuesta.FechaInicio = "La fecha de apertura del GYM";
            } else {
                eRespuesta.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // On renewal the start link points to the principal page of this application for the
            // gym id; otherwise it is the gym's configured redirect page. The register link is the
            // same in both cases, and a null gim_urlRegistro adds nothing to it.
            if (renueve) {
                eRespuesta.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + datosG.cdgimnasio;
                eRespuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (datosG.gim_urlRegistro == null ? "" : datosG.gim_urlRegistro);
            } else {
                eRespuesta.PageRedirectBegin = datosG.gim_PaginaRedirectInicio;
                eRespuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (datosG.gim_urlRegistro == null ? "" : datosG.gim_urlRegistro);
            }
            return eRespuesta;
        }
        [System.Web.Services.WebMethod]
        public string pruebaBM() {
            return "Oe Nea todo bn?";
        }
        /// <summary>
        /// Returns a text echo of the card fields and the gym id. The id comes from the "id" query
        /// string and goes through Convert.ToInt32, which throws when it isn't numeric.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static async Task<string> DatosTarjetaMercadoPago(MercadoPagoRecurrencia entidad) {
            int? cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            string respuesta = "Token: " + entidad.token + " payment_method_id: " + entidad.payment_method_id + " installments: " + entidad.installments + " issuer_id: " + entidad.issuer_id+ " idGym:" + cdgimnasio ;
            return respuesta;
        }

        /// <summary>
        /// Charges the plan amount of the pending transaction identified by reference, using the
        /// browser-generated card token in entidad. On approval it runs the full tokenization,
        /// charge, debit and invoice chain. A pending or in-process status returns the response for
        /// the original reference instead.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago procesar_pagoMP(int idgym, string ClienteId, string valorPlan, string reference, bool renueve, MercadoPagoRecurrencia entidad) {
            string token = "";

            // A null or empty token becomes the empty string; this value is what gets saved and
            // logged, while the payment request below reads entidad.token directly.
            if (entidad.token != null && entidad.token != "") {
                token = entidad.token;
            } else {
                token = "";
            }

            gim_clientes dataCliente = new gim_clientes();
            ClientesBll cliBll = new ClientesBll(idgym);
            // The client is looked up by identification first and then by identification string
            // and gym, so either form of ClienteId is accepted.
            dataCliente = cliBll.GetClienteByIdentificacion(ClienteId, idgym);

            if (dataCliente == null) {
                dataCliente = cliBll.GetClienteByIdentificacionStringYGym(ClienteId, idgym);
            }

            if (dataCliente != null) {
                // Agrega SDK credentials
                MercadoPagoConfig.AccessToken = "YOUR_MERCADOPAGO_ACCESS_TOKEN";

                // Card fields come from the browser and the payer email from the client record.
                // TransactionAmount is filled in only after the stored detail has been loaded.
                PaymentCreateRequest request = new PaymentCreateRequest {
                    Token = entidad.token,
                    Description = "Blue shirt",
                    Installments =entidad.installments,
                    PaymentMethodId =entidad.payment_method_id,
                    IssuerId =entidad.issuer_id,
                    Payer = new PaymentPayerRequest {
                        Email = dataCliente.cli_mail,
                    },
                };
                
                try {
                    PEL_Transaccion trans = new PEL_Transaccion();
                    PEL_TransaccionDetalle transDet = new PEL_TransaccionDetalle();
                    PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(idgym);
                    trans = transBll.GetTransactionByReferencia(reference, idgym);
                    if (trans == null) {
                        throw new Exception("No se encontró la transacción enviada");
                    }

                    transDet = transBll.GetTransactionDetalleByReferencia(reference, idgym);
                    if (transDet == null) {
                        throw new Exception("No se encontró la transacción enviada");
                    }

                    decimal montoPlan;
                    // The amount charged matches the receipt value. For example, Valor_CI 119 plus
                    // Admin_CI 11.90 charges 130.90 when an admin cashing id is set, and 119
                    // otherwise.
                    if (transDet.det_intAdminCashingId != null && transDet.det_intAdminCashingId > 0) {
                        montoPlan = Convert.ToDecimal(transDet.det_dcmValor_CI + transDet.det_dcmValorAdmin_CI);
                    } else {
                        montoPlan = transDet.det_dcmValor_CI;
                    }
                    request.TransactionAmount = montoPlan;


                    var client = new PaymentClient();
                    // SDK and network errors raised here reach the catch at the end and are
                    // rethrown with their message only.
                    Payment payment = client.Create(request);
                    


                    if (payment !=null  ) {

                        // Any status whose upper-cased text contains "APPR" or "APRO" counts as
                        // approved; for example, "approved" becomes "APPROVED", which matches.
                        if (payment.Status.ToUpper().Contains("approved".ToUpper()) || payment.Status.ToUpper().Contains("appr".ToUpper()) || payment.Status.ToUpper().Contains("apro".ToUpper())) {// Aqui se ve la aprobacion

                            PEL_Tokens token1 = new PEL_Tokens();
                            PEL_Tokens tokenE = new PEL_Tokens();
                            PEL_TokenBll tokenBll = new PEL_TokenBll();

                            // A token is saved only if it is new. An existing token throws after
                            // the charge is already approved, and before the transaction is
                            // updated.
                            tokenE = tokenBll.GetTokenByIdToken(token);
                            if (tokenE == null) {
                                token1.cdgimnasio = idgym;
                                token1.tk_Franquicia = entidad.payment_method_id.ToUpper();
                                token1.tk_Identificacion = transDet.det_strIdentificacion;
                                token1.tk_NombreBanco = "";
                                // Convert.ToInt32 throws if installments can't be converted,
                                // before the token row is inserted.
                                token1.tk_NumeroCuotas = Convert.ToInt32(entidad.installments);
                                token1.tk_TokenId = token;
                                token1.tk_UltimosCuatro = "";
                                token1.tk_Activa = true;

                            

                            // The debit log row is written only after the token insert succeeds,
                            // and it records the client's first name and first surname as the
                            // creator.
                            if (tokenBll.InsertToken(token1)) {
                                    LogMovimientoDebitoAutomatico logToken = new LogMovimientoDebitoAutomatico();
                                    LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                                    logToken.cdgimnasio = idgym;
                                    logToken.IdentificacionCliente = transDet.det_strIdentificacion;
                                    logToken.FechaCreacion = DateTime.Now;
                                    logToken.UsuarioCreacion = dataCliente.cli_nombres + " " + dataCliente.cli_primer_apellido;
                                    logToken.Descripcion = "Tokenizacion MercadoPago: " + token;
                                    logBll.Insert(logToken);
                            } else {
                                    throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                            }
                            } else {
                                throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                            }

                        // The original subscription transaction is approved with the gateway's
                        // payment id. Convert.ToInt32 throws OverflowException if that id exceeds
                        // the Int32 range.
                        trans.tran_strEstado = "APROBADA";
                        trans.tran_intTransactionId = Convert.ToInt32(payment.Id);
                        trans.tran_strAutorizacion_CUS = "";
                        trans.ReferenceCollcet = "";
                        trans.CodigoPasarela = "05";
                        trans.tran_bitUsada = false;
                        trans.tran_strReasonText = "";
                        trans.tran_strCodigoFranquicia = "";
                        trans.tran_strTipoMoneda = "";
                        trans.strTransactionId = "";
                        trans.tran_strReasonText = "";
                        trans.tran_strTokenUtilizado = "";
                        trans.tran_LlaveMD5 = "";

                        // The new reference is twelve digits of local time, then the gym id, then
                        // the identification. For example, gym 7 and id 1020 give the twelve
                        // digits followed by "71020", so two charges for the same client within
                        // one second share a reference.
                        string ref_Transaction  = (DateTime.Now.ToString("yyMMddHHmmss") + transDet.cdgimnasio + transDet.det_strIdentificacion).ToString();

                        if (transBll.updateTransaction(trans)) {

                            // The charge transaction copies the gateway, merchant and card data
                            // from the subscription transaction. It is stored already APROBADA
                            // with medium TC, not yet used, and carries the token that was used.
                            PEL_Transaccion pelTransaccion = new PEL_Transaccion();
                            PEL_TransaccionDetalle pelTransaccionDatalle = new PEL_TransaccionDetalle();

                            pelTransaccion.tran_strReferencia = ref_Transaction;
                            pelTransaccion.tran_strTipoPago = "RECURRENTE";
                            pelTransaccion.tran_dtmFecha = DateTime.Now;
                            pelTransaccion.tran_strTokenUtilizado = token;
                            pelTransaccion.ReferenceCollcet = "";
                            pelTransaccion.AccountID = trans.AccountID;
                            pelTransaccion.bits_replica = "111111111111111111111111111111";
                            pelTransaccion.cdgimnasio = trans.cdgimnasio;
                            pelTransaccion.CodigoPasarela = trans.CodigoPasarela;
                            pelTransaccion.cokie = trans.cokie;
                            pelTransaccion.LastDigits = trans.LastDigits;
                            pelTransaccion.MerchantID = trans.MerchantID;
                            pelTransaccion.MonthExpirate = trans.MonthExpirate;
                            pelTransaccion.PaymentMethodID = trans.PaymentMethodID;
                            pelTransaccion.Quote = trans.Quote;
                            pelTransaccion.ReferenceCollcet = trans.ReferenceCollcet;
                            pelTransaccion.sessionID = trans.sessionID;
                            pelTransaccion.tran_bitUsada = false;
                            pelTransaccion.tran_Identificador = trans.tran_Identificador;
                            pelTransaccion.tran_intTransactionId = trans.tran_intTransactionId;
                            pelTransaccion.tran_LlaveMD5 = "";
                            pelTransaccion.tran_LlaveTransaccional = trans.tran_LlaveTransaccional;
                            pelTransaccion.tran_modificado = 1;
                            pelTransaccion.tran_PaymentGatewayId = trans.tran_PaymentGatewayId;
                            pelTransaccion.tran_strAutorizacion_CUS = "";
                            pelTransaccion.tran_strCodigoFranquicia = "";
                            pelTransaccion.tran_strEstado = "APROBADA";
                            pelTransaccion.tran_strMedioPago = "TC";
                            pelTransaccion.tran_strNombreBanco = "";
                            pelTransaccion.tran_strReasonCode = trans.tran_strReasonCode;
                            pelTransaccion.tran_strReasonText = "";
                            pelTransaccion.tran_strTipoMoneda = "";
                            pelTransaccion.YearExpirate = trans.YearExpirate;
                            pelTransaccion.strTransactionId = trans.strTransactionId;

                            // The detail copies every amount, plan, branch and code from the
                            // original detail under the new reference; only the purchase type is
                            // fixed to PROCESO DE REGISTRO.
                            pelTransaccionDatalle.FK_strReferencia = ref_Transaction;
                            pelTransaccionDatalle.bits_replica = "111111111111111111111111111111";
                            pelTransaccionDatalle.cdgimnasio = transDet.cdgimnasio;
                            pelTransaccionDatalle.det_dcmCommissionValueDA_CI = transDet.det_dcmCommissionValueDA_CI;
                            pelTransaccionDatalle.det_dcmCommissionValueDA_SI = transDet.det_dcmCommissionValueDA_SI;
                            pelTransaccionDatalle.det_dcmValorAdi_CI = transDet.det_dcmValorAdi_CI;
                            pelTransaccionDatalle.det_dcmValorAdi_SI = transDet.det_dcmValorAdi_SI;
                            pelTransaccionDatalle.det_dcmValorAdmin_CI = transDet.det_dcmValorAdmin_CI;
                            pelTransaccionDatalle.det_dcmValorAdmin_SI = transDet.det_dcmValorAdmin_SI;
                            pelTransaccionDatalle.det_dcmValor_CI = transDet.det_dcmValor_CI;
                            pelTransaccionDatalle.det_dcmValor_SI = transDet.det_dcmValor_SI;
                            pelTransaccionDatalle.det_dtmFechaInicio = transDet.det_dtmFechaInicio;
                            pelTransaccionDatalle.det_intAdminCashingId = transDet.det_intAdminCashingId;
                            pelTransaccionDatalle.det_intIdPlan = transDet.det_intIdPlan;
                            pelTransaccionDatalle.det_intIdSucursal = transDet.det_intIdSucursal;
                            pelTransaccionDatalle.det_modificado = 1;
                            pelTransaccionDatalle.det_strCodigoConvenio = transDet.det_strCodigoConvenio;
                            pelTransaccionDatalle.det_strCodigoPromoActividad = transDet.det_strCodigoPromoActividad;
                            pelTransaccionDatalle.det_strCodigoReferido = transDet.det_strCodigoReferido;
                            pelTransaccionDatalle.det_strCorreoMembresia = transDet.det_strCorreoMembresia;
                            pelTransaccionDatalle.det_strIdentificacion = transDet.det_strIdentificacion;
                            pelTransaccionDatalle.det_strIdentificacionMemb = transDet.det_strIdentificacionMemb;
                            pelTransaccionDatalle.det_strNombrePlan = transDet.det_strNombrePlan;
                            pelTransaccionDatalle.det_strNombreSucursal = transDet.det_strNombreSucursal;
                            pelTransaccionDatalle.det_strTipoCompra = "PROCESO DE REGISTRO";

                            // The required order is: insert the charge, mark the subscription used
                            // with its token, register automatic debit for the new reference,
                            // invoice the charge, mark it used, then activate the client. Each
                            // failure throws and leaves the earlier writes saved.
                            if (transBll.InsertTransaction(pelTransaccion, pelTransaccionDatalle)) {
                                trans.tran_bitUsada = true;
                                trans.tran_strReasonText = "La petición se ha procesado correctamente";
                                trans.tran_strTokenUtilizado = token;
                                if (transBll.updateTransaction(trans)) {
                                    int resultado = 0;
                                    // A positive result is treated as the automatic-debit record
                                    // id and is passed with the new detail to
                                    // updateAutomaticDebit; zero or a negative value throws.
                                    resultado = saveAutomaticDebitMercadoPago(ref_Transaction, idgym, token);

                                    if (resultado > 0) {
                                        updateAutomaticDebit(pelTransaccionDatalle, resultado);
                                    } else {
                                        throw new Exception("Ocurrio un problema al actualizar el debito automatico con Datafast");
                                    }

                                    if (generateInvoice(ref_Transaction, idgym)) {
                                        pelTransaccion.tran_bitUsada = true;
                                        if (transBll.updateTransaction(pelTransaccion)) {
                                            dataCliente.cli_estado = true;
                                            if (cliBll.UpdateClienteAPI(dataCliente)) {
                                                // The response is built from the charge
                                                // transaction's reference, not the original one,
                                                // with mode 2.
                                                return processTransactionMercadoPagoRecurrencia(pelTransaccion.tran_strReferencia, idgym, 2, renueve);
                                            } else {
                                                throw new Exception("No se pudo actualizar el estado del cliente");
                                            }
                                        } else {
                                            throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de cobro");
                                        }
                                    } else {
                                        throw new Exception("No se pudo generar la Factura");
                                    }
                                } else {
                                    throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de Subscripcion");
                                }
                            } else {
                                throw new Exception("No se pudo crear la Transacción de cobro");
                            }

                        } else {
                            throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de Subscripcion");
                        }


                        } else if (payment.Status.ToUpper().Contains("in_process".ToUpper())) { // Validacion en proceso
                            // An in-process or otherwise non-approved status returns the response
                            // for the original reference, without changing any stored transaction
                            // or token.
                            return processTransactionMercadoPagoRecurrencia(reference, idgym, 2, renueve);
                        } else if (!payment.Status.ToUpper().Contains("appr".ToUpper())) {// Pendiente
                            return processTransactionMercadoPagoRecurrencia(reference, idgym, 2, renueve);
                        } else {
                            throw new Exception("No hay estado del Pago");
                        }
                    } else {
                        throw new Exception("No hubo respuesta al momento de Realizar el Pago con Mercado Pago");
                    }

                } catch (Exception ex) {
                    // Every exception in this block, including the ones thrown above, is rethrown
                    // as a plain Exception carrying only its message.
                    throw new Exception(ex.Message);
                }
            } else {
                throw new Exception("El cliente no existe");
            }
        }

        /// <summary>
        /// Returns the received string unchanged.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string procesar_pagoMP2(string entidad) {
            return entidad;
        }

    }
}
