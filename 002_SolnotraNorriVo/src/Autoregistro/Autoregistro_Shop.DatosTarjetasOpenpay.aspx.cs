/*
 * Records Openpay card payment attempts as pending transactions and later settles them from
 * Openpay's reported charge status. The two save methods copy a DatosPago into a PEL_Transaccion
 * header and a PEL_TransaccionDetalle row, both keyed by the payment reference and stored together
 * through PEL_TransaccionesBll. DatosTarjetasOpenpay later finds that pair by the same reference
 * and asks Openpay for the charge state. It then marks the transaction approved, pending or
 * rejected, and on approval generates the invoice, links promotional codes and activates the
 * client. The reference is the only state shared between the steps, so a save must already have
 * stored the reference before the status call can find it. Every response object is built by
 * helper methods, and every failure is raised as an Exception whose message goes back to the
 * caller.
 */
using Errores;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Stores a one-off purchase ("COMPRA NORMAL") as a PENDIENTE transaction with its detail
        /// row. It returns true when the insert succeeds and throws otherwise, so callers never see
        /// false. After a successful insert it also applies any activity promo code and writes a
        /// payment log entry.
        /// </summary>
        private static bool saveTransactionOpenpay(DatosPago dp)
        {
            string metodoPago = "";

            // Maps the payment method code to the label stored in tran_strTipoPago: 1 gives UNICO,
            // 2 gives SUBSCRIPCIÓN and 3 gives DEBITO A TU CUENTA. Any other value keeps the empty
            // string set above.
            switch (dp.automaticDebit)
            {
                case 1:
                    metodoPago = "UNICO";
                    break;
                case 2:
                    metodoPago = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    metodoPago = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones f = new Funciones();
            dLogs Logs = new dLogs();
            PEL_Transaccion Transaccion = new PEL_Transaccion();
            DataCommerceBll dcBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dc = new eDataCommerce();

            // The merchant data is chosen per gym, branch and payment method. Its identifier,
            // transactional key, merchant and account ids are then copied onto the transaction
            // header.
            dc = dcBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            Transaccion.cdgimnasio = dp.cdgimnasio;
            Transaccion.tran_bitUsada = false;
            Transaccion.tran_dtmFecha = DateTime.Now;
            Transaccion.tran_intTransactionId = 0;
            Transaccion.tran_modificado = 1;
            // Every new transaction starts as PENDIENTE and unused. DatosTarjetasOpenpay later
            // moves it to APROBADA, PENDIENTE or RECHAZADA, and it only sets the used flag after
            // the invoice exists.
            Transaccion.tran_strEstado = "PENDIENTE";
            // A null reference is stored as an empty string on the header. The detail's
            // FK_strReferencia below takes dp.reference unchanged.
            Transaccion.tran_strReferencia = dp.reference == null ? "" : dp.reference;
            Transaccion.tran_strTipoPago = metodoPago == null ? "" : metodoPago;

            Transaccion.tran_Identificador = dc.identifier;
            Transaccion.tran_LlaveTransaccional = dc.transactionalKey;

            Transaccion.tran_LlaveMD5 = "";
            Transaccion.MerchantID = dc.merchantID;
            Transaccion.AccountID = dc.accountID;
            Transaccion.PaymentMethodID = dp.automaticDebit;
            Transaccion.tran_strAutorizacion_CUS = "";
            Transaccion.tran_strCodigoFranquicia = "";
            Transaccion.tran_strMedioPago = "TC";
            Transaccion.tran_strNombreBanco = "";
            Transaccion.tran_strReasonCode = "";
            Transaccion.tran_strReasonText = "";
            Transaccion.tran_strTipoMoneda = "";
            Transaccion.tran_strTokenUtilizado = "";
            // The gateway id comes from the gym's configured payment gateway, not from the
            // merchant data looked up above.
            Transaccion.tran_PaymentGatewayId = f.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle TransDet = new PEL_TransaccionDetalle();
            TransDet.cdgimnasio = dp.cdgimnasio;
            // The _CI and _SI amounts are later subtracted from each other to get the tax shown on
            // the receipt, so they must describe the same charge.
            TransDet.det_dcmValor_CI = dp.value_CI;
            TransDet.det_dcmValor_SI = dp.value_SI;
            TransDet.det_dcmValorAdi_CI = dp.valueAdi_CI;
            TransDet.det_dcmValorAdi_SI = dp.valueAdi_SI;

            TransDet.det_dtmFechaInicio = dp.initDate;
            TransDet.det_intIdPlan = dp.idPlan;
            TransDet.det_intIdSucursal = dp.idBranch;
            TransDet.det_modificado = 1;

            TransDet.det_strCodigoReferido = dp.referredCode;
            TransDet.det_strCodigoConvenio = dp.aggreementCode;
            TransDet.det_strCodigoPromoActividad = dp.actPromoCode;
            TransDet.det_strCodigoPromoCampana = dp.codigoCampana;

            //Verifico si la I o ID que recibo es guid o numerico 
            Funciones ff = new Funciones();
            PEL_TransaccionesBll tBll;

            // dp.idClient must not be null, because Trim is called on it. A purely numeric id is
            // stored as the identification as-is.
            if (ff.IsNumeric(dp.idClient.Trim()))
            {
                TransDet.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll cBll = new ClientesBll(dp.cdgimnasio);
                // A non-numeric id is looked up as a client identifier string within the gym. When
                // a client is found, its cli_identifi value replaces the raw id.
                cli = cBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);

                if (cli != null)
                {
                    TransDet.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    // When no client matches, the trimmed raw id is kept. The client lookups in
                    // DatosTarjetasOpenpay must then find the client by this same value.
                    TransDet.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            TransDet.det_strIdentificacionMemb = "";
            TransDet.det_strNombrePlan = dp.namePLan;
            TransDet.det_strNombreSucursal = dp.nameBranch;
            // This purchase-type label is the only detail field that differs from
            // saveTransactionSubscriptionOpenpay.
            TransDet.det_strTipoCompra = "COMPRA NORMAL";
            TransDet.FK_strReferencia = dp.reference;

            TransDet.det_intAdminCashingId = dp.cashingAdminId;
            TransDet.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            TransDet.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            tBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // The header and detail are inserted in one call. The follow-up steps run only when
            // that call reports success.
            if (tBll.InsertTransaction(Transaccion, TransDet))
            {
                if (TransDet != null)
                {
                    // The activity promo code is validated and updated only when it is non-empty,
                    // using the identification resolved above.
                    if (TransDet.det_strCodigoPromoActividad != null && TransDet.det_strCodigoPromoActividad != "")
                    {
                        validatePromotionalCodePromoUpdate(TransDet.cdgimnasio, TransDet.det_strCodigoPromoActividad, TransDet.det_strIdentificacion);
                    }
                }

                LogPagosBll LpagoBLL = new LogPagosBll();
                // A return value other than 1 is only written to the error log. The method still
                // returns true because the transaction itself was stored.
                int insertLog = LpagoBLL.InsertLogPago(Transaccion.tran_strReferencia, Transaccion.cdgimnasio, null, null, null);

                if (insertLog != 1)
                {
                    Logs.EscribirError("No se guardo el log de pago para la transaccion" + Transaccion.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // The message carries tran_intTransactionId, which is still the 0 set when the
                // header was built.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + Transaccion.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Same flow as saveTransactionOpenpay, but the detail is labelled "PROCESO DE
        /// SUBSCRIPCIÓN". Here the reference and payment method label are copied without the
        /// empty-string substitution.
        /// </summary>
        private static bool saveTransactionSubscriptionOpenpay(DatosPago dp)
        {
            string metodoPago = "";

            switch (dp.automaticDebit)
            {
                case 1:
                    metodoPago = "UNICO";
                    break;
                case 2:
                    metodoPago = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    metodoPago = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones f = new Funciones();
            dLogs Logs = new dLogs();
            PEL_Transaccion Transaccion = new PEL_Transaccion();
            DataCommerceBll dcBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dc = new eDataCommerce();

            dc = dcBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            Transaccion.cdgimnasio = dp.cdgimnasio;
            Transaccion.tran_bitUsada = false;
            Transaccion.tran_dtmFecha = DateTime.Now;
            Transaccion.tran_intTransactionId = 0;
            Transaccion.tran_modificado = 1;
            Transaccion.tran_strEstado = "PENDIENTE";
            // Unlike the one-off save, a null dp.reference is stored as null here.
            Transaccion.tran_strReferencia = dp.reference;
            Transaccion.tran_strTipoPago = metodoPago;

            Transaccion.tran_Identificador = dc.identifier;
            Transaccion.tran_LlaveTransaccional = dc.transactionalKey;

            Transaccion.tran_LlaveMD5 = "";
            Transaccion.MerchantID = dc.merchantID;
            Transaccion.AccountID = dc.accountID;
            Transaccion.PaymentMethodID = dp.automaticDebit;
            Transaccion.tran_strAutorizacion_CUS = "";
            Transaccion.tran_strCodigoFranquicia = "";
            Transaccion.tran_strMedioPago = "TC";
            Transaccion.tran_strNombreBanco = "";
            Transaccion.tran_strReasonCode = "";
            Transaccion.tran_strReasonText = "";
            Transaccion.tran_strTipoMoneda = "";
            Transaccion.tran_strTokenUtilizado = "";
            Transaccion.tran_PaymentGatewayId = f.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle TransDet = new PEL_TransaccionDetalle();
            TransDet.cdgimnasio = dp.cdgimnasio;
            TransDet.det_dcmValor_CI = dp.value_CI;
            TransDet.det_dcmValor_SI = dp.value_SI;
            TransDet.det_dcmValorAdi_CI = dp.valueAdi_CI;
            TransDet.det_dcmValorAdi_SI = dp.valueAdi_SI;
            TransDet.det_dtmFechaInicio = dp.initDate;
            TransDet.det_intIdPlan = dp.idPlan;
            TransDet.det_intIdSucursal = dp.idBranch;
            TransDet.det_modificado = 1;

            TransDet.det_strCodigoReferido = dp.referredCode;
            TransDet.det_strCodigoConvenio = dp.aggreementCode;
            TransDet.det_strCodigoPromoActividad = dp.actPromoCode;
            TransDet.det_strCodigoPromoCampana = dp.codigoCampana;

            //Verifico si la I o ID que recibo es guid o numerico 
            Funciones ff = new Funciones();
            PEL_TransaccionesBll tBll;

            if (ff.IsNumeric(dp.idClient.Trim()))
            {
                TransDet.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll cBll = new ClientesBll(dp.cdgimnasio);
                cli = cBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);

                if (cli != null)
                {
                    TransDet.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    TransDet.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            TransDet.det_strIdentificacionMemb = "";
            TransDet.det_strNombrePlan = dp.namePLan;
            TransDet.det_strNombreSucursal = dp.nameBranch;
            // This label is what separates a subscription record from a one-off purchase in the
            // stored detail.
            TransDet.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";
            TransDet.FK_strReferencia = dp.reference;

            TransDet.det_intAdminCashingId = dp.cashingAdminId;
            TransDet.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            TransDet.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            tBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // The follow-up steps match the one-off save: the promo code update and the payment
            // log run only after a successful insert.
            if (tBll.InsertTransaction(Transaccion, TransDet))
            {
                if (TransDet != null)
                {
                    if (TransDet.det_strCodigoPromoActividad != null && TransDet.det_strCodigoPromoActividad != "")
                    {
                        validatePromotionalCodePromoUpdate(TransDet.cdgimnasio, TransDet.det_strCodigoPromoActividad, TransDet.det_strIdentificacion);
                    }
                }

                LogPagosBll LpagoBLL = new LogPagosBll();
                int insertLog = LpagoBLL.InsertLogPago(Transaccion.tran_strReferencia, Transaccion.cdgimnasio, null, null, null);

                if (insertLog != 1)
                {
                    Logs.EscribirError("No se guardo el log de pago para la transaccion" + Transaccion.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + Transaccion.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Page method that settles a stored transaction by its reference. An empty or null
        /// idOpenpay with all four detail amounts at zero is approved without contacting Openpay.
        /// Otherwise the charge status is read from Openpay and the transaction is updated to
        /// match. Approved results return getAnswerPayApprovedOpenpay, pending ones
        /// getAnswerPayPendingOpenpay and failed or unknown ones getAnswerPayRejectedOpenpay.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago DatosTarjetasOpenpay(int cdgimnasio, int BranchID, string idOpenpay,
                                                     string referencia, int automaticDebit, string dateInit)
        {
            string respuestaStatus = "";

            RepuestaGetCargoOpenpay resultadoOpcpay = new RepuestaGetCargoOpenpay();
            AppCode.PaymentGateway_.Openpay.Openpay openCargo = new AppCode.PaymentGateway_.Openpay.Openpay();
            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion Tran = new PEL_Transaccion();
            PEL_TransaccionDetalle Trandetalle = new PEL_TransaccionDetalle();

            // Both the header and the detail must exist for the reference. Either one missing
            // stops the call with the same message.
            Tran = tranBLL.GetTransactionByReferenciaSIN_BIT(referencia, cdgimnasio);
            if (Tran == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            Trandetalle = tranBLL.GetTransactionDetalleByReferencia(referencia, cdgimnasio);
            if (Trandetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            //Valido si la transaccion ya se encuentra como APROBADA y usada, en caso de ser asi me devuelvo
            if (Tran.tran_strEstado == "APROBADA" && Tran.tran_bitUsada)
            {
                // Only a transaction that is both APROBADA and used is refused. An approved but
                // unused one is processed again, so a run that failed after approval can be
                // repeated.
                throw new Exception("Esta transacción ya se encuentra utilizada");
            }

            //Valido si la transacción es con valores 0,00, si es así actualizo, Transacción
            //genero factura y respondo aprobada
            if (idOpenpay == "" || idOpenpay == null)
            {
                // The zero-amount shortcut needs every value to be 0: Valor_CI, Valor_SI,
                // ValorAdi_CI and ValorAdi_SI. If idOpenpay is empty but any amount is non-zero,
                // the code falls through to the Openpay status query below with that empty id.
                if (Trandetalle.det_dcmValor_CI == 0 && Trandetalle.det_dcmValor_SI == 0
                    && Trandetalle.det_dcmValorAdi_CI == 0 && Trandetalle.det_dcmValorAdi_SI == 0)
                {
                    Tran.tran_strEstado = "APROBADA";
                    // tran_intTransactionId is set to 1 here and in every Openpay branch below.
                    Tran.tran_intTransactionId = 1;  //No hay cobro
                    Tran.tran_strCodigoFranquicia = "";
                    Tran.tran_strNombreBanco = "";
                    Tran.CodigoPasarela = "07";
                    Tran.tran_bitUsada = false;
                    Tran.tran_strReasonText = "Aprobada";
                    Tran.tran_strTipoMoneda = "";

                    // The transaction is saved as approved but still unused before invoicing. If a
                    // later step throws, the record stays retryable under the used check at the
                    // start of the method.
                    if (tranBLL.updateTransaction(Tran))
                    {
                        //Genera la facturación (Fija y temporal) en base al detalle de la transaccion
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(Tran.tran_strReferencia) != null || generateInvoice(referencia, cdgimnasio))
                        { //actualiza tran_bitUsada en true  
                            //obtiene le numero de factura generado
                            gim_detalle_factura df = new gim_detalle_factura();
                            // An existing invoice is looked up by the transaction reference.
                            // Because of the || short-circuit, generateInvoice runs only when no
                            // invoice exists yet, so a retry does not create a second one.
                            DetalleFacturaBll dfBll = new DetalleFacturaBll();
                            df = dfBll.GetNumeroFactbyComprobante(Tran.tran_strReferencia);
                            //Actualiza amarres con codigos promocinales
                            if (df != null)
                            {
                                // Promotional code links are updated only when an invoice row was
                                // found for the reference.
                                managmentPromotionalCodes(Trandetalle, df.det_factura);
                            }

                            // The used flag is set only after the invoice step. From then on the
                            // check at the start of the method rejects any new attempt for this
                            // reference.
                            Tran.tran_bitUsada = true;
                            if (tranBLL.updateTransaction(Tran))
                            {
                                gim_clientes cli = new gim_clientes();
                                ClientesBll cBll = new ClientesBll(cdgimnasio);
                                // The client is looked up first by identification and then, if
                                // that fails, by the string variant within the gym. This mirrors
                                // the two forms of identification the save methods can store.
                                cli = cBll.GetClienteByIdentificacion(Trandetalle.det_strIdentificacion, cdgimnasio);
                                if (cli == null)
                                {
                                    cli = cBll.GetClienteByIdentificacionStringYGym(Trandetalle.det_strIdentificacion, cdgimnasio);
                                }

                                if (cli != null)
                                {
                                    // Approval activates the client. If that update fails, the
                                    // call throws even though the transaction is already marked
                                    // used.
                                    cli.cli_estado = true;

                                    if (cBll.UpdateCliente(cli))
                                    {
                                        // No tokenized card is passed, so the receipt always
                                        // reports the automatic-debit enrolment as rejected.
                                        return getAnswerPayApprovedOpenpay(Tran, Trandetalle, cli, "", automaticDebit);
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }
                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
            }


            //Consulto el estado en la API de OpenPay
            resultadoOpcpay = openCargo.getCargoOpenpay(cdgimnasio, BranchID, idOpenpay, referencia, automaticDebit);
            // A null result from Openpay ends the call with an exception and leaves the
            // transaction unchanged.
            if (resultadoOpcpay != null)
            {
                respuestaStatus = resultadoOpcpay.respuestaStatus;

                // The status checks use substring matching in the order completed, in_progress,
                // failed. Any other text, including an empty status, is treated as a rejection by
                // error.
                if (respuestaStatus.Contains("completed"))
                {
                    Tran.tran_strEstado = "APROBADA";
                    Tran.tran_intTransactionId = 1;
                    Tran.tran_strCodigoFranquicia = resultadoOpcpay.brand;
                    Tran.tran_strNombreBanco = resultadoOpcpay.bank_name;
                    Tran.CodigoPasarela = "07";
                    Tran.tran_bitUsada = false;
                    Tran.tran_strReasonText = "Aprobada";
                    Tran.tran_strTipoMoneda = resultadoOpcpay.currency;

                    if (tranBLL.updateTransaction(Tran))
                    {
                        // From here the approved path repeats the zero-amount sequence: the first
                        // update with used=false, the invoice that is reused or generated, the
                        // promo link, then the update with used=true and the client activation.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(Tran.tran_strReferencia) != null || generateInvoice(referencia, cdgimnasio))
                        { //actualiza tran_bitUsada en true  
                            //obtiene le numero de factura generado
                            gim_detalle_factura df = new gim_detalle_factura();
                            DetalleFacturaBll dfBll = new DetalleFacturaBll();
                            df = dfBll.GetNumeroFactbyComprobante(Tran.tran_strReferencia);
                            //Actualiza amarres con codigos promocinales
                            if (df != null)
                            {
                                managmentPromotionalCodes(Trandetalle, df.det_factura);
                            }

                            // After this update the reference can no longer be processed again.
                            Tran.tran_bitUsada = true;
                            if (tranBLL.updateTransaction(Tran))
                            {
                                gim_clientes cli = new gim_clientes();
                                ClientesBll cBll = new ClientesBll(cdgimnasio);
                                cli = cBll.GetClienteByIdentificacion(Trandetalle.det_strIdentificacion, cdgimnasio);
                                if (cli == null)
                                {
                                    cli = cBll.GetClienteByIdentificacionStringYGym(Trandetalle.det_strIdentificacion, cdgimnasio);
                                }

                                if (cli != null)
                                {
                                    cli.cli_estado = true;

                                    if (cBll.UpdateCliente(cli))
                                    {
                                        return getAnswerPayApprovedOpenpay(Tran, Trandetalle, cli, "", automaticDebit);
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }
                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
                else if (respuestaStatus.Contains("in_progress"))
                {
                    // In progress keeps the transaction PENDIENTE and unused, and stores the card
                    // brand, bank and currency reported so far. No invoice is made and the client
                    // status is not changed.
                    Tran.tran_strEstado = "PENDIENTE";
                    Tran.tran_intTransactionId = 1;
                    Tran.tran_strCodigoFranquicia = resultadoOpcpay.brand;
                    Tran.tran_strNombreBanco = resultadoOpcpay.bank_name;
                    Tran.CodigoPasarela = "07";
                    Tran.tran_bitUsada = false;
                    Tran.tran_strReasonText = "Pendiente";
                    Tran.tran_strTipoMoneda = resultadoOpcpay.currency;

                    if (tranBLL.updateTransaction(Tran))
                    {
                        // The pending and rejected paths need the client only to build the
                        // response; they do not modify the client.
                        gim_clientes cli = new gim_clientes();
                        ClientesBll cBll = new ClientesBll(cdgimnasio);
                        cli = cBll.GetClienteByIdentificacion(Trandetalle.det_strIdentificacion, cdgimnasio);
                        if (cli == null)
                        {
                            cli = cBll.GetClienteByIdentificacionStringYGym(Trandetalle.det_strIdentificacion, cdgimnasio);
                        }

                        if (cli != null)
                        {
                            // Reaching the pending response requires both a successful transaction
                            // update and a client found by one of the two lookups.
                            return getAnswerPayPendingOpenpay(Tran, Trandetalle, cli);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción PENDIENTE");
                    }
                }
                else if (respuestaStatus.Contains("failed"))
                {
                    // A failed charge marks the transaction RECHAZADA and leaves it unused. The
                    // same reference can therefore be sent again later.
                    Tran.tran_strEstado = "RECHAZADA";
                    Tran.tran_intTransactionId = 1;
                    Tran.tran_strCodigoFranquicia = resultadoOpcpay.brand;
                    Tran.tran_strNombreBanco = resultadoOpcpay.bank_name;
                    Tran.CodigoPasarela = "07";
                    Tran.tran_bitUsada = false;
                    Tran.tran_strReasonText = "Rechazada";
                    Tran.tran_strTipoMoneda = resultadoOpcpay.currency;

                    if (tranBLL.updateTransaction(Tran))
                    {
                        gim_clientes cli = new gim_clientes();
                        ClientesBll cBll = new ClientesBll(cdgimnasio);
                        cli = cBll.GetClienteByIdentificacion(Trandetalle.det_strIdentificacion, cdgimnasio);
                        if (cli == null)
                        {
                            cli = cBll.GetClienteByIdentificacionStringYGym(Trandetalle.det_strIdentificacion, cdgimnasio);
                        }

                        if (cli != null)
                        {
                            return getAnswerPayRejectedOpenpay(Tran, Trandetalle, cli);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else
                {
                    // Any unrecognised status is stored as RECHAZADA with reason text "Rechazada
                    // por ERROR", which keeps it apart from an explicit failure.
                    Tran.tran_strEstado = "RECHAZADA";
                    Tran.tran_intTransactionId = 1;
                    Tran.tran_strCodigoFranquicia = resultadoOpcpay.brand;
                    Tran.tran_strNombreBanco = resultadoOpcpay.bank_name;
                    Tran.CodigoPasarela = "07";
                    Tran.tran_bitUsada = false;
                    Tran.tran_strReasonText = "Rechazada por ERROR";
                    Tran.tran_strTipoMoneda = resultadoOpcpay.currency;

                    if (tranBLL.updateTransaction(Tran))
                    {
                        gim_clientes cli = new gim_clientes();
                        ClientesBll cBll = new ClientesBll(cdgimnasio);
                        cli = cBll.GetClienteByIdentificacion(Trandetalle.det_strIdentificacion, cdgimnasio);
                        if (cli == null)
                        {
                            cli = cBll.GetClienteByIdentificacionStringYGym(Trandetalle.det_strIdentificacion, cdgimnasio);
                        }

                        if (cli != null)
                        {
                            return getAnswerPayRejectedOpenpay(Tran, Trandetalle, cli);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            else
            {
                // Reached when Openpay returns nothing for the charge. The stored transaction
                // keeps its previous state.
                throw new Exception("No hubo respuesta del estado del Cargo por parte del API de Openpay");
            }
        }

        /// <summary>
        /// Builds the approved receipt from the transaction, its detail, the client and the gym's
        /// data. It formats amounts with the branch currency symbol and turns known franchise codes
        /// into display names. It reads the current HTTP request, so it must run inside a web
        /// request.
        /// </summary>
        private static eRespPago getAnswerPayApprovedOpenpay(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, string tarjetaTokenizada, int automaticDebit)
        {
            dLogs Logs = new dLogs();
            eRespPago ResPago = new eRespPago();
            Funciones f = new Funciones();

            GimnasioBll gBll = new GimnasioBll();
            gim_gimnasio Gim = gBll.GetGymById(TranDet.cdgimnasio);

            String divisa = "$";
            SucursalesBll sBll = new SucursalesBll();

            decimal valTotal;
            decimal valIva;

            // The currency symbol defaults to "$". It is replaced only when the branch currency
            // query returns a row with a non-empty div_strSimbolo.
            System.Data.DataTable inf = sBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (inf != null && inf.Rows.Count > 0 && inf.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisa = inf.Rows[0]["div_strSimbolo"].ToString();
            }

            ResPago.ResultadoTran = "TRANSACCIÓN APROBADA";
            ResPago.MensajeNuevo = "Su pago ha sido realizado con éxito";
            ResPago.boton = "0";
            ResPago.IdGym = Gim.cdgimnasio.ToString();
            ResPago.Nit = Gim.gim_nit;
            ResPago.RazonSocial = Gim.gim_razon_social;
            ResPago.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";
            ResPago.FechaSubs = Tran.tran_dtmFecha.ToString();

            // The subscription message is approved only when a tokenized card is given and
            // automaticDebit equals ConDebitoAutomatico. Both callers in this code pass an empty
            // string.
            if (!String.IsNullOrEmpty(tarjetaTokenizada) && automaticDebit == (int)PaymentMethodChoice.ConDebitoAutomatico)
            {
                ResPago.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
            }
            else
            {
                ResPago.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            }

            valTotal = 0;
            valIva = 0;

            // An admin cashing id above 0 adds the admin charge to the total and to the tax. The
            // additional ValorAdi amounts are never counted in either figure.
            if ((TranDet.det_intAdminCashingId != null) && (TranDet.det_intAdminCashingId > 0))
            {
                Decimal? paymentAdminCI = 0;
                Decimal paymentAdminSI = 0;

                // Total = Valor_CI + ValorAdmin_CI. For example, 119 + 11.90 gives 130.90. If the
                // nullable sum is null, Convert.ToDecimal turns it into 0.
                paymentAdminCI = TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI;
                valTotal = Convert.ToDecimal(paymentAdminCI);

                // Tax = (Valor_CI - Valor_SI) + (ValorAdmin_CI - ValorAdmin_SI). For example, (119
                // - 100) + (11.90 - 10) gives 20.90.
                paymentAdminCI = (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI);
                paymentAdminSI = Convert.ToDecimal(paymentAdminCI);
                valIva = Convert.ToDecimal(paymentAdminSI);
            }
            else
            {
                // Without admin cashing, the total is Valor_CI and the tax is Valor_CI minus
                // Valor_SI. For example, 119 and 100 give 119.00 and 19.00.
                valTotal = TranDet.det_dcmValor_CI;
                valIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // "N2" uses the current culture's group and decimal separators, so 130.9 may appear as
            // "$130.90" or "$130,90".
            ResPago.Valor = divisa + valTotal.ToString("N2");
            ResPago.Iva = divisa + valIva.ToString("N2");
            ResPago.Fecha = Tran.tran_dtmFecha.ToString();

            // Known franchise codes are mapped to display names, and CR_MC/RM_MC and _VBV_/V_VBV
            // share a name.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    ResPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    ResPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    ResPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    ResPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    ResPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    ResPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    ResPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    ResPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    ResPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    ResPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    ResPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    ResPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    ResPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    ResPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    ResPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    ResPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    ResPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    // Codes not in the list, such as the Openpay brand text stored on approval,
                    // are shown unchanged.
                    ResPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            ResPago.Banco = Tran.tran_strNombreBanco;
            ResPago.Descripcion = "PROCESO DE REGISTRO";
            ResPago.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            ResPago.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            ResPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            ResPago.Recibo = Tran.tran_strAutorizacion_CUS;
            ResPago.Referencia = Tran.tran_strReferencia;
            // The IP recorded on the receipt is the remote address of the current request.
            ResPago.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            ResPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // The name joins first names and both surnames with spaces. A missing second surname
            // still leaves a trailing space.
            ResPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            ResPago.Correo = cli.cli_mail;
            ResPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + Gim.gim_telefono + " o vía email: " + Gim.gim_mail;
            ResPago.MedioPago = Tran.tran_strMedioPago;
            ResPago.Plan = TranDet.det_strNombrePlan;
            ResPago.Sucursal = TranDet.det_strNombreSucursal;

            // For a branch in pre-opening, the start date is replaced by a fixed text. Otherwise
            // the detail's start date is shown in the culture's long date format.
            if (f.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                ResPago.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                ResPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            ResPago.PageRedirectBegin = Gim.gim_PaginaRedirectInicio;
            // Builds the register link from the request's scheme, host and port, then the
            // application path, then the gym's registration path. A null registration path becomes
            // an empty string.
            ResPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (Gim.gim_urlRegistro == null ? "" : Gim.gim_urlRegistro);

            return ResPago;
        }
    }
}
