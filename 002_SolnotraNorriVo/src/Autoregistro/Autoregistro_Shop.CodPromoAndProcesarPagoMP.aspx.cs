/*
 * Handles two payment paths of the self-registration shop: promo-code purchases and card payments
 * through Mercado Pago. For promo codes, saveTransactionCodPromo stores a PENDIENTE transaction
 * and its detail under dp.reference. processTransactionCodPromo later reloads that reference,
 * approves and invoices it, marks it used and builds the receipt with getAnswerPayPromo.
 * procesar_pagoMP charges the amount of a transaction that is already stored. On approval it saves
 * the card token, approves that transaction, inserts a separate RECURRENTE charge transaction
 * under a new reference, registers the automatic debit, invoices and activates the client. Every
 * failed step throws an Exception with a Spanish message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Threading.Tasks;
using System.Data;
using System.Web.Services;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using System.Net.Http.Formatting;
using Solnotra.NorriVo.AppCode;
using System.Linq;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using Newtonsoft.Json.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using Openpay;
using Openpay.Entities;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {

        //================================================
        //COD_PROMO - Metodos
        //================================================
        private static bool saveTransactionCodPromo(eSessionPay sessionPay, DatosPago dp, bool renueve)
        {
            Errores.dLogs logs = new Errores.dLogs();
            string tipo_pago = "";
            // Maps dp.automaticDebit to the stored payment type: 1 gives "UNICO", 2 "RECURRENTE"
            // and 3 "DEBITO A TU CUENTA"; any other value, such as 0, leaves tipo_pago empty.
            switch ( dp.automaticDebit)
            {
                case 1:
                    tipo_pago = "UNICO";
                    break;
                case 2:
                    tipo_pago = "RECURRENTE";
                    break;
                case 3:
                    tipo_pago = "DEBITO A TU CUENTA";
                    break;
            }
            Funciones af = new Funciones();
            DataCommerceBll _dtcBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce edtc = new eDataCommerce();
            // The commerce settings for this gym, branch and payment method supply the identifier,
            // keys, merchant, account and payment method fields below; a null result makes the
            // first of those assignments throw NullReferenceException.
            edtc = _dtcBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);
            PEL_Transaccion transaction = new PEL_Transaccion();
            transaction.cdgimnasio = dp.cdgimnasio;
            transaction.tran_bitUsada = false;
            transaction.tran_dtmFecha = DateTime.Now;
            // The numeric id is always 1 on this path; the gateway request id, when present, goes
            // to strTransactionId, which otherwise falls back to "1".
            transaction.tran_intTransactionId = 1;
            transaction.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            transaction.tran_modificado = 1;
            // Saved as PENDIENTE because processTransactionCodPromo only approves transactions in
            // this state, so this method must run first for the same reference.
            transaction.tran_strEstado = "PENDIENTE";
            transaction.tran_strReferencia = dp.reference;
            transaction.tran_strTipoPago = tipo_pago;
            transaction.tran_Identificador = edtc.identifier;
            transaction.tran_LlaveTransaccional = edtc.transactionalKey;
            transaction.tran_LlaveMD5 = dp.totalDescontado.ToString();
            transaction.MerchantID = edtc.merchantID;
            transaction.AccountID = edtc.accountID;
            transaction.PaymentMethodID = edtc.paymentMethodID;
            transaction.tran_strAutorizacion_CUS = "";
            transaction.tran_strCodigoFranquicia = "";
            transaction.tran_strMedioPago = "0"; //Codigo de medio de pago: TC=Tarjeta Credito TD=Tarjeta Debito PSE=PSE BTOB=Bancolombia Boton de Pago EFECTY=Consignaciones EFECTY o SuRed SR=Otros Medios de pago XX=Pago con el valor total del PLAN
            // This bank name later appears as Banco on the receipt built by getAnswerPayPromo.
            transaction.tran_strNombreBanco = "Codigo Promo";
            transaction.tran_strReasonCode = "";
            transaction.tran_strReasonText = "Aprobada";
            transaction.tran_strTipoMoneda = "";
            transaction.tran_strTokenUtilizado = "";
            // The gateway id comes from the gym's configured payment gateway, not from the
            // commerce settings in edtc.
            transaction.tran_PaymentGatewayId = af.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle transactionDetail = new PEL_TransaccionDetalle();
            transactionDetail.cdgimnasio = dp.cdgimnasio;
            transactionDetail.det_dcmValor_CI = dp.value_CI;
            transactionDetail.det_dcmValor_SI = dp.value_SI;
            transactionDetail.det_dcmValorAdi_CI = dp.valueAdi_CI;
            transactionDetail.det_dcmValorAdi_SI = dp.valueAdi_SI;
            transactionDetail.det_dtmFechaInicio = dp.initDate;
            transactionDetail.det_intIdPlan = dp.idPlan;
            transactionDetail.det_intIdSucursal = dp.idBranch;
            transactionDetail.det_modificado = 1;
            transactionDetail.det_strCodigoReferido = dp.referredCode;
            transactionDetail.det_strCodigoConvenio = dp.aggreementCode;
            transactionDetail.det_strCodigoPromoActividad = dp.actPromoCode;
            transactionDetail.det_strCodigoPromoCampana = dp.codigoCampana;
            Funciones funciones = new Funciones();
            // Resolves the identification stored on the detail. A numeric idClient is kept
            // trimmed, e.g. " 1020304050 " becomes "1020304050". Otherwise the client found by
            // that text supplies cli_identifi, and when no client matches, the trimmed input is
            // kept. processTransactionCodPromo later looks the client up by this value.
            if (funciones.IsNumeric(dp.idClient.Trim()))
            {
                transactionDetail.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes _mdlCliente = new gim_clientes();
                ClientesBll _clientebll = new ClientesBll(dp.cdgimnasio);
                _mdlCliente = _clientebll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (_mdlCliente != null)
                {
                    transactionDetail.det_strIdentificacion = _mdlCliente.cli_identifi.ToString().Trim();
                }
                else
                {
                    transactionDetail.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            transactionDetail.det_strIdentificacionMemb = "";
            transactionDetail.det_strNombrePlan = dp.namePLan;
            transactionDetail.det_strNombreSucursal = dp.nameBranch;
            transactionDetail.det_strTipoCompra = dp.description;
            transactionDetail.FK_strReferencia = dp.reference;
            transactionDetail.det_intAdminCashingId = dp.cashingAdminId;
            transactionDetail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            transactionDetail.det_dcmValorAdmin_SI = dp.cashingAdminSI;
            // InsertTransaction writes header and detail together; on failure the method throws
            // instead of returning false, so callers only ever get true or an exception.
            var tranbll = new PEL_TransaccionesBll(dp.cdgimnasio);
            //// Inserción en la Base de datos de la transacción
            if (tranbll.InsertTransaction(transaction, transactionDetail))
            {
                // The payment log is best effort: InsertLogPago signals success with 1, any other
                // result is only written to the error log, and the transaction still counts as
                // saved.
                LogPagosBll logPagosBll = new LogPagosBll();
                //El codigo 1 indica que el log se creo correctamente.
                if (logPagosBll.InsertLogPago(transaction.tran_strReferencia,transaction.cdgimnasio) != 1)
                {
                    logs.EscribirError("No se guardó el log de pago para la transacción" + transaction.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // The message quotes tran_intTransactionId, which this method always sets to 1.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + transaction.tran_intTransactionId);
            }
        }


        /// <summary>
        /// Finalizes a promo-code purchase by reference. It loads the header and detail, requires
        /// state PENDIENTE, saves APROBADA, generates the invoice, flags the transaction used and
        /// returns the receipt; every other outcome throws.
        /// </summary>
        private static eRespPago processTransactionCodPromo(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount, int valueTotal)
        {
            PEL_TransaccionesBll bll = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion transactionQuery = new PEL_Transaccion();
            PEL_TransaccionDetalle transactionDetailQuery = new PEL_TransaccionDetalle();
            // Both lookups use reference and gym; a missing header or detail throws the same
            // message.
            transactionQuery = bll.GetTransactionByReferencia(reference, cdgimnasio);
            if (transactionQuery == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            transactionDetailQuery = bll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transactionDetailQuery == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            // Any state other than PENDIENTE, including one already APROBADA, reaches the final
            // throw, so a second call for the same reference fails rather than invoicing again.
            if (transactionQuery.tran_strEstado != null && transactionQuery.tran_strEstado == "PENDIENTE")
            {
                transactionQuery.tran_strEstado = "APROBADA";
                transactionQuery.tran_bitUsada = false;
                transactionQuery.tran_strMedioPago = "0";
                transactionQuery.tran_strReasonText = "Aprobada";

                // The first update records approval with tran_bitUsada still false; if invoicing
                // or the second update fails, the row stays APROBADA but unused, and a retry is
                // rejected by the PENDIENTE check.
                if (bll.updateTransaction(transactionQuery))
                {
                    if (generateInvoiceCOD_PROMO(reference, cdgimnasio))
                    {
                        // Marked used only after the invoice has been generated.
                        transactionQuery.tran_bitUsada = true;

                        if (bll.updateTransaction(transactionQuery))
                        {
                            // Promo activity codes are updated only when the detail carries a
                            // non-empty code.
                            if (transactionDetailQuery != null && transactionDetailQuery.det_strCodigoPromoActividad != null && transactionDetailQuery.det_strCodigoPromoActividad != "")
                            {
                                validatePromotionalCodePromoUpdate(transactionDetailQuery.cdgimnasio, transactionDetailQuery.det_strCodigoPromoActividad, transactionDetailQuery.det_strIdentificacion);

                            }

                            gim_clientes cliente = new gim_clientes();
                            ClientesBll _ClienteBll = new ClientesBll(cdgimnasio);
                            // The client is looked up by the identification saved in the detail;
                            // if none is found, the transaction is already approved and invoiced
                            // when this throws.
                            cliente = _ClienteBll.GetClienteByIdentificacion(transactionDetailQuery.det_strIdentificacion, cdgimnasio);
                            if (cliente != null)
                            {
                                return getAnswerPayPromo(transactionQuery, transactionDetailQuery, cliente, renueve);
                            }
                            throw new Exception("Error en la respuesta");
                        }
                        throw new Exception("Error en la respuesta");
                    }
                    throw new Exception("Error en la respuesta");

                }
                throw new Exception("Ocurrió un problema al consultar la transacción");

            }
            throw new Exception("Ocurrió un problema al consultar la transacción");

        }


        /// <summary>
        /// Builds the approval receipt from the stored transaction, its detail, the client and the
        /// gym. It reads HttpContext.Current for the IP and redirect URLs, so it needs an active
        /// web request.
        /// </summary>
        private static eRespPago getAnswerPayPromo(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            Errores.dLogs logs = new Errores.dLogs();
            eRespPago dataResponse = new eRespPago();
            Funciones funciones = new Funciones();
            GimnasioBll _gimBll = new GimnasioBll();
            // A gym id with no match makes the later reads of gym throw NullReferenceException.
            gim_gimnasio gym = _gimBll.GetGymById(TranDet.cdgimnasio);
            // The currency symbol defaults to "$" and is replaced by the branch currency's
            // div_strSimbolo when the first returned row has a non-empty value.
            string simbolo = "$";

            SucursalesBll _SucBll = new SucursalesBll();

            DataTable dtSimbolo = new DataTable();
            dtSimbolo = _SucBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dtSimbolo != null && dtSimbolo.Rows.Count > 0)
            {
                if (dtSimbolo.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    simbolo = dtSimbolo.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            dataResponse.ResultadoTran = "TRANSACCIÓN APROBADA";
            dataResponse.MensajeNuevo = "Su pago ha sido realizado con éxito";
            dataResponse.boton = "0";

            dataResponse.IdGym = gym.cdgimnasio.ToString();
            dataResponse.Nit = gym.gim_nit;
            dataResponse.RazonSocial = gym.gim_razon_social;

            decimal valor_total_plan;
            decimal iva_plan;

            // The admin fee counts only when det_intAdminCashingId is positive. Example: Valor_CI
            // 100000, Valor_SI 84034, Admin_CI 11900 and Admin_SI 10000 give a total of 111900 and
            // IVA (100000-84034)+(11900-10000) = 17866; without the fee the total is 100000 and
            // the IVA 15966.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                valor_total_plan = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                iva_plan = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valor_total_plan = TranDet.det_dcmValor_CI;
                iva_plan = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            // N2 follows the current culture, so 111900 shows as "$111,900.00" under en-US; the
            // symbol is prepended with no space.
            dataResponse.Valor = simbolo + "" + valor_total_plan.ToString("N2");
            dataResponse.Iva = simbolo + "" + iva_plan.ToString("N2");
            dataResponse.Fecha = Tran.tran_dtmFecha.ToString();
            dataResponse.Banco = Tran.tran_strNombreBanco;
            dataResponse.Descripcion = "PROCESO DE REGISTRO";
            dataResponse.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            dataResponse.Recibo = Tran.tran_intTransactionId.ToString();
            dataResponse.Referencia = Tran.tran_strReferencia;
            // The client address as seen by the server, taken from REMOTE_ADDR.
            dataResponse.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // On the promo path this yields " Aprobada", because saveTransactionCodPromo stores an
            // empty reason code.
            dataResponse.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            dataResponse.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            dataResponse.Correo = cli.cli_mail;
            dataResponse.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            dataResponse.MedioPago = Tran.tran_strMedioPago;
            dataResponse.Plan = TranDet.det_strNombrePlan;
            dataResponse.Sucursal = TranDet.det_strNombreSucursal;
            // Branches in pre-opening get a fixed text instead of a date; otherwise the start date
            // uses the culture's long date pattern "D".
            if (funciones.sucursalEnPreapertura(System.Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                dataResponse.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                dataResponse.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // With renueve the customer goes to this application's client home page for the gym,
            // otherwise to the gym's configured start page. The register URL is built the same way
            // in both cases and uses an empty path when gim_urlRegistro is null.
            if (renueve)
            {
                dataResponse.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio;
                dataResponse.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }
            else
            {
                dataResponse.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
                dataResponse.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }
            return dataResponse;
        }




        //================================================
        //MERCADO PAGO - Métodos
        //================================================

        /// <summary>
        /// Clase para el procesamiento del pago por medio de Mercado Pago
        /// </summary>
        /// <param name="entidad"></param>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static async System.Threading.Tasks.Task<string> DatosTarjetaMercadoPago(MercadoPagoRecurrencia entidad)
        {

            // Reads the gym id from query key "id": a missing key throws NullReferenceException
            // and a non-numeric one throws FormatException. The method only echoes the card fields
            // back as text and charges nothing.
            int? cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());

            string respuesta = "Token: " + entidad.token + " payment_method_id: " + entidad.payment_method_id + " installments: " + entidad.installments + " issuer_id: " + entidad.issuer_id + " idGym:" + cdgimnasio;

            return respuesta;
        }

        /// <summary>
        /// Charges a card through Mercado Pago for a transaction already stored under reference. On
        /// approval that transaction becomes a used subscription record, plus a new charge
        /// transaction; the charged amount comes from the stored detail.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago procesar_pagoMP(int idgym, string ClienteId, string valorPlan, string reference, bool renueve, MercadoPagoRecurrencia entidad)
        {
            string data = "";

            // data holds the card token, or empty when none is sent; it becomes the token id
            // stored in PEL_Tokens and on both transactions.
            if (entidad.token != null && entidad.token != "")
            {
                data = entidad.token;
            }
            else
            {
                data = "";
            }
            gim_clientes cliente = new gim_clientes();
            ClientesBll _ClienteBll = new ClientesBll(idgym);
            // Tries the numeric identification lookup first, then the string-and-gym lookup. A
            // client is required because its email is the payer and its state is set active at the
            // end.
            cliente = _ClienteBll.GetClienteByIdentificacion(ClienteId, idgym);
            if (cliente == null)
            {
                cliente = _ClienteBll.GetClienteByIdentificacionStringYGym(ClienteId, idgym);
            }

            if (cliente != null)
            {
                MercadoPago.Config.MercadoPagoConfig.AccessToken = "YOUR_MERCADOPAGO_ACCESS_TOKEN";
                // Token, installments, method and issuer come from the card form;
                // TransactionAmount is filled in only after the stored transaction is found.
                var payment = new MercadoPago.Client.Payment.PaymentCreateRequest()
                {

                    Token = entidad.token,
                    Description = "Blue shirt",
                    Installments = entidad.installments,
                    PaymentMethodId = entidad.payment_method_id,
                    IssuerId = entidad.issuer_id,
                    Payer = new MercadoPago.Client.Payment.PaymentPayerRequest()
                    {
                        Email = cliente.cli_mail
                    },
                };

                try
                {
                    PEL_Transaccion TranSubs = new PEL_Transaccion();
                    PEL_TransaccionDetalle TranDetSubs = new PEL_TransaccionDetalle();
                    PEL_TransaccionesBll TranBllSubs = new PEL_TransaccionesBll(idgym);
                    // The transaction and detail must already exist for reference; they supply the
                    // amount and the data copied into the charge transaction.
                    TranSubs = TranBllSubs.GetTransactionByReferencia(reference, idgym);
                    if (TranSubs == null)
                    {
                        throw new Exception("No se encontró la transacción enviada");
                    }
                    TranDetSubs = TranBllSubs.GetTransactionDetalleByReferencia(reference, idgym);
                    if (TranDetSubs == null)
                    {
                        throw new Exception("No se encontró la transacción enviada");
                    }

                    // Same total rule as getAnswerPayPromo: the plan value with taxes, plus the
                    // admin fee when det_intAdminCashingId is positive, e.g. 100000 + 11900 =
                    // 111900.
                    if (TranDetSubs.det_intAdminCashingId != null && TranDetSubs.det_intAdminCashingId > 0)
                    {
                        payment.TransactionAmount = Convert.ToDecimal(TranDetSubs.det_dcmValor_CI + TranDetSubs.det_dcmValorAdmin_CI);
                    }
                    else
                    {
                        payment.TransactionAmount = Convert.ToDecimal(TranDetSubs.det_dcmValor_CI);
                    }

                    var client = new MercadoPago.Client.Payment.PaymentClient();
                    // Every later step runs after this call, so any throw past this point follows
                    // a payment already created in Mercado Pago.
                    MercadoPago.Resource.Payment.Payment payment1 = client.Create(payment);
                    if (payment1 != null)
                    {
                        // The status is uppercased and matched by substring, so "approved" passes,
                        // as does any status containing "APPR" or "APRO".
                        if (payment1.Status.ToUpper().Contains("APPROVED") || payment1.Status.ToUpper().Contains("APPR") || payment1.Status.ToUpper().Contains("APRO"))
                        {
                            //Token
                            PEL_Tokens tkn = new PEL_Tokens();
                            PEL_Tokens tknQry = new PEL_Tokens();
                            PEL_TokenBll tknBll = new PEL_TokenBll();
                            // A token already present in PEL_Tokens aborts with an exception. Only
                            // a new token is inserted, and its insertion is recorded in the
                            // automatic-debit movement log.
                            tknQry = tknBll.GetTokenByIdToken(data);
                            if (tknQry == null)
                            {
                                tkn.cdgimnasio = idgym;
                                // payment_method_id is stored uppercased as the franchise, e.g.
                                // "visa" becomes "VISA"; installments must fit in an int.
                                tkn.tk_Franquicia = entidad.payment_method_id.ToUpper();
                                tkn.tk_Identificacion = TranDetSubs.det_strIdentificacion;
                                tkn.tk_NombreBanco = "";
                                tkn.tk_NumeroCuotas = Convert.ToInt32(entidad.installments);
                                tkn.tk_TokenId = data;
                                tkn.tk_UltimosCuatro = "";
                                tkn.tk_Activa = true;
                                if (tknBll.InsertToken(tkn))
                                {
                                    //Guardar en el LogMovimientoDebitoAutomatico
                                    LogMovimientoDebitoAutomatico LogMovDebAut = new LogMovimientoDebitoAutomatico();
                                    LogMovimientoDebitoAutomaticoBll LogMovimientoDebitoAutomaticoBll = new LogMovimientoDebitoAutomaticoBll();
                                    LogMovDebAut.cdgimnasio = idgym;
                                    LogMovDebAut.IdentificacionCliente = TranDetSubs.det_strIdentificacion;
                                    LogMovDebAut.FechaCreacion = DateTime.Now;
                                    LogMovDebAut.UsuarioCreacion = cliente.cli_nombres + " " + cliente.cli_primer_apellido;
                                    LogMovDebAut.Descripcion = "Tokenizacion MercadoPago: " + data;
                                    LogMovimientoDebitoAutomaticoBll.Insert(LogMovDebAut);
                                }//IF DE INSERTOKEN
                                else
                                {
                                    throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                                }
                            }//IF IS NULL DEL TOKEN
                            else
                            {
                                throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                            }
                            //Actualizar la Transacción de Subscripción
                            TranSubs.tran_intTransactionId = Convert.ToInt32(payment1.Id);
                            // The Mercado Pago payment id is stored as an int just above; ids
                            // beyond the int range throw OverflowException there. The subscription
                            // is then marked APROBADA with its card and reason fields cleared.
                            TranSubs.tran_strEstado = "APROBADA";
                            TranSubs.tran_strAutorizacion_CUS = "";
                            TranSubs.ReferenceCollcet = "";
                            TranSubs.CodigoPasarela = "05";
                            TranSubs.tran_bitUsada = false;
                            TranSubs.tran_strReasonText = "";
                            TranSubs.tran_strCodigoFranquicia = "";
                            TranSubs.tran_strTipoMoneda = "";
                            TranSubs.strTransactionId = "";
                            TranSubs.tran_strReasonText = "";
                            TranSubs.tran_strTokenUtilizado = "";
                            TranSubs.tran_LlaveMD5 = "";

                            //REFERENCIAS DE LA TRANSACCION DE COBRO: DE LA PROPIA TRANSACCION Y EN EL DETALLE
                            string reference_referencia = (DateTime.Now.ToString("yyMMddHHmmss") + TranDetSubs.cdgimnasio + TranDetSubs.det_strIdentificacion).ToString();


                            // The charge uses a new reference: 12 timestamp digits followed by the
                            // gym and the identification, e.g. gym 12 and identification
                            // 1020304050 append "121020304050". This update saves the approval
                            // with tran_bitUsada still false.
                            if (TranBllSubs.updateTransaction(TranSubs))
                            {
                                //Crear la Transacción de Cobro
                                PEL_Transaccion TranCobro = new PEL_Transaccion();
                                // The charge transaction copies the subscription's gateway,
                                // merchant and card fields. It takes the new reference, type
                                // RECURRENTE, payment method "TC" and the token, and starts
                                // unused.
                                PEL_TransaccionDetalle TranDetCobro = new PEL_TransaccionDetalle();

                                TranCobro.tran_strReferencia = reference_referencia;
                                TranCobro.tran_strTipoPago = "RECURRENTE";
                                TranCobro.tran_dtmFecha = DateTime.Now;

                                TranCobro.tran_strTokenUtilizado = data;
                                TranCobro.ReferenceCollcet = "";
                                TranCobro.AccountID = TranSubs.AccountID;
                                TranCobro.bits_replica = "111111111111111111111111111111";
                                TranCobro.cdgimnasio = TranSubs.cdgimnasio;
                                TranCobro.CodigoPasarela = TranSubs.CodigoPasarela;
                                TranCobro.cokie = TranSubs.cokie;
                                TranCobro.LastDigits = TranSubs.LastDigits;
                                TranCobro.MerchantID = TranSubs.MerchantID;
                                TranCobro.MonthExpirate = TranSubs.MonthExpirate;
                                TranCobro.PaymentMethodID = TranSubs.PaymentMethodID;
                                TranCobro.Quote = TranSubs.Quote;
                                TranCobro.ReferenceCollcet = TranSubs.ReferenceCollcet;
                                TranCobro.sessionID = TranSubs.sessionID;
                                TranCobro.tran_bitUsada = false;
                                TranCobro.tran_Identificador = TranSubs.tran_Identificador;
                                TranCobro.tran_intTransactionId = TranSubs.tran_intTransactionId;
                                TranCobro.tran_LlaveMD5 = "";
                                TranCobro.tran_LlaveTransaccional = TranSubs.tran_LlaveTransaccional;
                                TranCobro.tran_modificado = 1;
                                TranCobro.tran_PaymentGatewayId = TranSubs.tran_PaymentGatewayId;
                                TranCobro.tran_strAutorizacion_CUS = "";
                                TranCobro.tran_strCodigoFranquicia = "";
                                TranCobro.tran_strEstado = "APROBADA";
                                TranCobro.tran_strMedioPago = "TC";
                                TranCobro.tran_strNombreBanco = "";
                                TranCobro.tran_strReasonCode = TranSubs.tran_strReasonCode;
                                TranCobro.tran_strReasonText = "";
                                TranCobro.tran_strTipoMoneda = "";
                                TranCobro.YearExpirate = TranSubs.YearExpirate;
                                // strTransactionId was emptied on the subscription above, so the
                                // charge gets an empty value too.
                                TranCobro.strTransactionId = TranSubs.strTransactionId;

                                // The detail copies every amount, plan, branch and code from the
                                // subscription detail; only the reference link and the purchase
                                // type differ.
                                TranDetCobro.FK_strReferencia = reference_referencia;
                                TranDetCobro.bits_replica = "111111111111111111111111111111";
                                TranDetCobro.cdgimnasio = TranDetSubs.cdgimnasio;
                                TranDetCobro.det_dcmCommissionValueDA_CI = TranDetSubs.det_dcmCommissionValueDA_CI;
                                TranDetCobro.det_dcmCommissionValueDA_SI = TranDetSubs.det_dcmCommissionValueDA_SI;
                                TranDetCobro.det_dcmValorAdi_CI = TranDetSubs.det_dcmValorAdi_CI;
                                TranDetCobro.det_dcmValorAdi_SI = TranDetSubs.det_dcmValorAdi_SI;
                                TranDetCobro.det_dcmValorAdmin_CI = TranDetSubs.det_dcmValorAdmin_CI;
                                TranDetCobro.det_dcmValorAdmin_SI = TranDetSubs.det_dcmValorAdmin_SI;
                                TranDetCobro.det_dcmValor_CI = TranDetSubs.det_dcmValor_CI;
                                TranDetCobro.det_dcmValor_SI = TranDetSubs.det_dcmValor_SI;
                                TranDetCobro.det_dtmFechaInicio = TranDetSubs.det_dtmFechaInicio;
                                TranDetCobro.det_intAdminCashingId = TranDetSubs.det_intAdminCashingId;
                                TranDetCobro.det_intIdPlan = TranDetSubs.det_intIdPlan;
                                TranDetCobro.det_intIdSucursal = TranDetSubs.det_intIdSucursal;
                                TranDetCobro.det_modificado = 1;
                                TranDetCobro.det_strCodigoConvenio = TranDetSubs.det_strCodigoConvenio;
                                TranDetCobro.det_strCodigoPromoActividad = TranDetSubs.det_strCodigoPromoActividad;
                                TranDetCobro.det_strCodigoReferido = TranDetSubs.det_strCodigoReferido;
                                TranDetCobro.det_strCorreoMembresia = TranDetSubs.det_strCorreoMembresia;
                                TranDetCobro.det_strIdentificacion = TranDetSubs.det_strIdentificacion;
                                TranDetCobro.det_strIdentificacionMemb = TranDetSubs.det_strIdentificacionMemb;
                                TranDetCobro.det_strNombrePlan = TranDetSubs.det_strNombrePlan;
                                TranDetCobro.det_strNombreSucursal = TranDetSubs.det_strNombreSucursal;
                                TranDetCobro.det_strTipoCompra = "PROCESO DE REGISTRO";

                                if (TranBllSubs.InsertTransaction(TranCobro, TranDetCobro))
                                {
                                    //Actualizar la transacción de Subscripción
                                    TranSubs.tran_bitUsada = true; //La actualizo debido a que es un cobro Total
                                    TranSubs.tran_strReasonText = "La petición se ha procesado correctamente"; //La actualizo debido a que es un cobro Total
                                    TranSubs.tran_strTokenUtilizado = data;
                                    // The second subscription update stores the token and marks it
                                    // used once the charge row exists.
                                    if (TranBllSubs.updateTransaction(TranSubs))
                                    {
                                        // saveAutomaticDebitMercadoPago must return a key greater
                                        // than zero; that key is passed to updateAutomaticDebit
                                        // with the charge detail, and zero or less aborts before
                                        // invoicing.
                                        int keyAutomatic = 0;
                                        keyAutomatic = saveAutomaticDebitMercadoPago(reference_referencia, idgym, data);

                                        if (keyAutomatic > 0)
                                        {
                                            updateAutomaticDebit(TranDetCobro, keyAutomatic);
                                        }
                                        else
                                        {
                                            throw new Exception("Ocurrio un problema al actualizar el debito automatico con Datafast");
                                        }

                                        //Generar Factura
                                        if (generateInvoice(reference_referencia, idgym))
                                        {
                                            //Actualizar la transacción de Cobro
                                            TranCobro.tran_bitUsada = true; //Cambio el valor a usada
                                            // The invoice is generated for the new charge
                                            // reference, not the subscription reference, and the
                                            // charge is flagged used only after the invoice
                                            // exists.
                                            if (TranBllSubs.updateTransaction(TranCobro))
                                            {
                                                // CAMBIO ESTADO DEL CLIENTE A ACTIVO
                                                cliente.cli_estado = true;

                                                // The client is activated only after both
                                                // transactions and the invoice are saved; the
                                                // returned receipt is built from the charge
                                                // reference with argument 2.
                                                if (_ClienteBll.UpdateClienteAPI(cliente))
                                                {
                                                    return processTransactionMercadoPagoRecurrencia(TranCobro.tran_strReferencia, idgym, 2, renueve);
                                                }
                                                throw new Exception("No se pudo actualizar el estado del cliente");
                                            }
                                            throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de cobro");
                                        }
                                        throw new Exception("No se pudo generar la Factura");

                                    }
                                    throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de Subscripcion");
                                }
                                throw new Exception("No se pudo crear la Transacción de cobro");
                            }
                            throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de Subscripcion");
                        }
                        else
                        {

                            // A status of IN_PROCESS, or any status not containing "APPR", goes to
                            // processTransactionMercadoPagoRecurrencia with the original
                            // subscription reference, so no token, charge transaction or invoice
                            // is created for it.
                            if (payment1.Status.ToUpper().Contains("IN_PROCESS"))
                            {
                                return processTransactionMercadoPagoRecurrencia(reference, idgym, 2, renueve);
                            }
                            else
                            {
                                if (!payment1.Status.ToUpper().Contains("APPR"))
                                {
                                    return processTransactionMercadoPagoRecurrencia(reference, idgym, 2, renueve);
                                }

                            }
                            throw new Exception("No hay estado del Pago");
                        }

                    }
                    else
                    {
                        // A null response from client.Create ends here.
                        throw new Exception("No hubo respuesta al momento de Realizar el Pago con Mercado Pago");
                    }

                }
                catch (Exception e)
                {
                    // Rethrows as a plain Exception carrying only the message, so callers see the
                    // Spanish text of whichever step failed, or the SDK's own message.
                    throw new Exception(e.Message);
                }
            } //Fin idCliente != null
            else
            {

                // Neither identification lookup found the client, so no payment is attempted.
                throw new Exception("El cliente no existe");
            }
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string procesar_pagoMP2(string entidad)
        {

            return entidad;

        }

    }
}
