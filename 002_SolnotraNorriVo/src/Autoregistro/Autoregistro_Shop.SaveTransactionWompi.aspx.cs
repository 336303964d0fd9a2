/*
 * Records a pending card payment from the self-registration shop as a transaction header plus one
 * detail row, in two variants: a one-off purchase and a subscription process. Each variant maps
 * the automatic-debit code to a pay-mode label and loads merchant credentials for the gym, branch
 * and payment method. It then resolves the client's identification and inserts both rows through
 * PEL_TransaccionesBll. After a successful insert it calls validatePromotionalCodePromoUpdate when
 * an activity promo code is present, writes a payment log entry and returns true; a failed insert
 * throws. Nothing is shared between calls, since each call builds its own business objects.
 */
using CKEditor.NET.DataAccess;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Web.Security;

namespace Solnotra.NorriVo.Autoregistro
{
    /// <summary>
    /// NO DEBE HABER CLASES ANIDADAS EN ESTE CONTROL, TODOS LOS LLAMADOS AL CONTROL SON INDEPENDIENTES
    /// </summary>
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {


        #region wompi

        /*
        
        * @param Solnotra.NorriVo.AppCode.Pagos.DatosPago dp        
        * @return bool
        
        */

        private static bool saveTransactionWompi(Solnotra.NorriVo.AppCode.Pagos.DatosPago dp)
        {

            // Any automaticDebit value outside the three enum cases leaves payMode as the empty
            // string, and that empty label is what gets stored as tran_strTipoPago.
            string payMode = ""; // UNICO O DEBITO A TU CUNETA
            switch (dp.automaticDebit)
            {
                case (int)ParameterizationAutomaticDebitTypeEnum.SingleDebit:
                    payMode = "UNICO";
                    break;
                case (int)ParameterizationAutomaticDebitTypeEnum.SubscriptionDebit:
                    payMode = "SUBSCRIPCIÓN";
                    break;
                case (int)ParameterizationAutomaticDebitTypeEnum.AccountDebit:
                    payMode = "DEBITO A TU CUENTA";
                    break;
                default:
                    break;
            }

            Funciones func = new Funciones();
            Errores.dLogs logs = new Errores.dLogs();

            // insertar en pel_transaccion y pel_transaccion detalle

            PEL_Transaccion objPelTransaction = new PEL_Transaccion();


            // Merchant data is looked up by gym, branch and automaticDebit, so the same payment
            // code picks both the credentials and the PaymentMethodID stored below.
            DataCommerceBll dataCommerceBLL = new DataCommerceBll(dp.cdgimnasio);

            // The new instance is discarded at once, because the next line replaces it with the
            // lookup result.
            eDataCommerce ent = new eDataCommerce();
            ent = dataCommerceBLL.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            objPelTransaction.cdgimnasio = dp.cdgimnasio;
            objPelTransaction.tran_bitUsada = false;
            objPelTransaction.tran_dtmFecha = System.DateTime.Now;
            // The header starts as PENDIENTE, not used and with transaction id 0; the gateway
            // result fields further down are written as empty strings at this stage.
            objPelTransaction.tran_intTransactionId = 0;
            objPelTransaction.tran_modificado = 1;
            objPelTransaction.tran_strEstado = "PENDIENTE";
            // A null reference is stored as "", so the later log call and the error message always
            // receive a non-null reference here.
            objPelTransaction.tran_strReferencia = dp.reference == null ? "" : dp.reference;
            // payMode is initialised to "" and only ever assigned literals, so this check always
            // keeps payMode as it is.
            objPelTransaction.tran_strTipoPago = payMode == null ? "" : payMode;

            objPelTransaction.tran_Identificador = ent.identifier;
            objPelTransaction.tran_LlaveTransaccional = ent.transactionalKey;
            objPelTransaction.tran_LlaveMD5 = "";

            objPelTransaction.MerchantID = ent.merchantID;
            objPelTransaction.AccountID = ent.accountID;
            objPelTransaction.PaymentMethodID = dp.automaticDebit;

            objPelTransaction.tran_strAutorizacion_CUS = "";
            objPelTransaction.tran_strCodigoFranquicia = "";
            // The payment medium is fixed to "TC" whatever payMode was chosen above.
            objPelTransaction.tran_strMedioPago = "TC";
            objPelTransaction.tran_strNombreBanco = "";
            objPelTransaction.tran_strReasonCode = "";
            objPelTransaction.tran_strReasonText = "";
            objPelTransaction.tran_strTipoMoneda = "";
            objPelTransaction.tran_strTokenUtilizado = "";
            // The gateway id comes from the gym's configuration, not from the merchant record
            // loaded above.
            objPelTransaction.tran_PaymentGatewayId = func.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;


            // The detail row copies amounts, plan, branch and promo, referral and agreement codes
            // from dp unchanged; only the identification below is derived.
            PEL_TransaccionDetalle objTransactionDetail = new PEL_TransaccionDetalle();
            objTransactionDetail.cdgimnasio = dp.cdgimnasio;
            objTransactionDetail.det_dcmValor_CI = dp.value_CI;
            objTransactionDetail.det_dcmValor_SI = dp.value_SI;
            objTransactionDetail.det_dcmValorAdi_CI = dp.valueAdi_CI;
            objTransactionDetail.det_dcmValorAdi_SI = dp.valueAdi_SI;
            objTransactionDetail.det_dtmFechaInicio = dp.initDate;
            objTransactionDetail.det_intIdPlan = dp.idPlan;
            objTransactionDetail.det_intIdSucursal = dp.idBranch;
            objTransactionDetail.det_modificado = 1;
            objTransactionDetail.det_strCodigoReferido = dp.referredCode;
            objTransactionDetail.det_strCodigoConvenio = dp.aggreementCode;
            objTransactionDetail.det_strCodigoPromoActividad = dp.actPromoCode;
            objTransactionDetail.det_strCodigoPromoCampana = dp.codigoCampana;

            Solnotra.NorriVo.AppCode.Funciones fuc = new Solnotra.NorriVo.AppCode.Funciones();
            // A numeric idClient, for example "12345678", is stored as the identification
            // directly. Any other value is treated as a customer id and looked up. A null idClient
            // throws at Trim before either branch runs.
            if (fuc.IsNumeric(dp.idClient.Trim()))
            {
                objTransactionDetail.det_strIdentificacion = dp.idClient.Trim();
            }
            else // si es customerId el que esta llegando, se debe obtener la identificacion del cliente
            {
                gim_clientes obj = new gim_clientes();
                ClientesBll objClientesBLL = new ClientesBll(dp.cdgimnasio);
                obj = objClientesBLL.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (obj != null)
                {
                    // When the lookup finds a client, its cli_identifi replaces the incoming
                    // value. When it finds none, the trimmed input is kept as it is.
                    objTransactionDetail.det_strIdentificacion = obj.cli_identifi.ToString().Trim();
                }
                else objTransactionDetail.det_strIdentificacion = dp.idClient.Trim();
            }


            // The membership identification is left empty for this purchase.
            objTransactionDetail.det_strIdentificacionMemb = "";
            objTransactionDetail.det_strNombrePlan = dp.namePLan;
            objTransactionDetail.det_strNombreSucursal = dp.nameBranch;
            // This purchase-type label is what separates these rows from the ones written by
            // saveTransactionSubscriptionWompi.
            objTransactionDetail.det_strTipoCompra = "COMPRA NORMAL";
            // The detail points to its header through the same reference string stored in
            // tran_strReferencia.
            objTransactionDetail.FK_strReferencia = dp.reference;
            objTransactionDetail.det_intAdminCashingId = dp.cashingAdminId;
            objTransactionDetail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            objTransactionDetail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll objTransactionBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // Both rows go to one InsertTransaction call. The method either returns true or
            // throws, so a caller never receives false from it.
            if (objTransactionBll.InsertTransaction(objPelTransaction, objTransactionDetail))
            {
                // objTransactionDetail cannot be null at this point, so only the promo code
                // matters: any non-empty code, even whitespace, triggers the call.
                if (objTransactionDetail != null && objTransactionDetail.det_strCodigoPromoActividad != null && objTransactionDetail.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(objTransactionDetail.cdgimnasio, objTransactionDetail.det_strCodigoPromoActividad, objTransactionDetail.det_strIdentificacion);
                }



                // guardar el log del proceso de pago
                LogPagosBll objLogBll = new LogPagosBll();
                // A log insert that does not return 1 is only written to the error log. The method
                // still returns true, so a missing payment log does not undo the saved
                // transaction.
                if (objLogBll.InsertLogPago(objPelTransaction.tran_strReferencia, objPelTransaction.cdgimnasio) != 1)
                {
                    logs.EscribirError("No se guardo el log de pago para la transaccion" + objPelTransaction.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // The message tells the user the payment went through but could not be stored, and
                // it quotes the reference so the gym can trace it.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + objPelTransaction.tran_strReferencia);
            }
        }


        /// <summary>
        /// Same flow as saveTransactionWompi, with three differences. Reference and payMode are
        /// copied without the empty-string guards, the purchase type is "PROCESO DE SUBSCRIPCIÓN",
        /// and the failure message quotes tran_intTransactionId instead of the reference.
        /// </summary>
        private static bool saveTransactionSubscriptionWompi(Solnotra.NorriVo.AppCode.Pagos.DatosPago dp)
        {

            // As in the one-off variant, an unmatched automaticDebit leaves the label empty.
            string payMode = ""; // UNICO O DEBITO A TU CUNETA
            switch (dp.automaticDebit)
            {
                case (int)ParameterizationAutomaticDebitTypeEnum.SingleDebit:
                    payMode = "UNICO";
                    break;
                case (int)ParameterizationAutomaticDebitTypeEnum.SubscriptionDebit:
                    payMode = "SUBSCRIPCIÓN";
                    break;
                case (int)ParameterizationAutomaticDebitTypeEnum.AccountDebit:
                    payMode = "DEBITO A TU CUENTA";
                    break;
                default:
                    break;
            }

            Funciones func = new Funciones();
            Errores.dLogs logs = new Errores.dLogs();

            // insertar en pel_transaccion y pel_transaccion detalle

            PEL_Transaccion objPelTransaction = new PEL_Transaccion();


            DataCommerceBll dataCommerceBLL = new DataCommerceBll(dp.cdgimnasio);

            eDataCommerce ent = new eDataCommerce();
            // Credentials are keyed by gym, branch and automaticDebit, and identifier,
            // transactionalKey, merchantID and accountID are copied onto the header below.
            ent = dataCommerceBLL.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            objPelTransaction.cdgimnasio = dp.cdgimnasio;
            objPelTransaction.tran_bitUsada = false;
            objPelTransaction.tran_dtmFecha = System.DateTime.Now;
            objPelTransaction.tran_intTransactionId = 0;
            objPelTransaction.tran_modificado = 1;
            objPelTransaction.tran_strEstado = "PENDIENTE";
            // Unlike saveTransactionWompi, a null reference is stored as null rather than "".
            objPelTransaction.tran_strReferencia = dp.reference;
            objPelTransaction.tran_strTipoPago = payMode;

            objPelTransaction.tran_Identificador = ent.identifier;
            objPelTransaction.tran_LlaveTransaccional = ent.transactionalKey;
            objPelTransaction.tran_LlaveMD5 = "";

            objPelTransaction.MerchantID = ent.merchantID;
            objPelTransaction.AccountID = ent.accountID;
            objPelTransaction.PaymentMethodID = dp.automaticDebit;

            objPelTransaction.tran_strAutorizacion_CUS = "";
            objPelTransaction.tran_strCodigoFranquicia = "";
            // The medium is again fixed to "TC" even though this path records a subscription.
            objPelTransaction.tran_strMedioPago = "TC";
            objPelTransaction.tran_strNombreBanco = "";
            objPelTransaction.tran_strReasonCode = "";
            objPelTransaction.tran_strReasonText = "";
            objPelTransaction.tran_strTipoMoneda = "";
            objPelTransaction.tran_strTokenUtilizado = "";
            objPelTransaction.tran_PaymentGatewayId = func.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;


            PEL_TransaccionDetalle objTransactionDetail = new PEL_TransaccionDetalle();
            objTransactionDetail.cdgimnasio = dp.cdgimnasio;
            objTransactionDetail.det_dcmValor_CI = dp.value_CI;
            objTransactionDetail.det_dcmValor_SI = dp.value_SI;
            objTransactionDetail.det_dcmValorAdi_CI = dp.valueAdi_CI;
            objTransactionDetail.det_dcmValorAdi_SI = dp.valueAdi_SI;
            objTransactionDetail.det_dtmFechaInicio = dp.initDate;
            objTransactionDetail.det_intIdPlan = dp.idPlan;
            objTransactionDetail.det_intIdSucursal = dp.idBranch;
            objTransactionDetail.det_modificado = 1;
            objTransactionDetail.det_strCodigoReferido = dp.referredCode;
            objTransactionDetail.det_strCodigoConvenio = dp.aggreementCode;
            objTransactionDetail.det_strCodigoPromoActividad = dp.actPromoCode;
            objTransactionDetail.det_strCodigoPromoCampana = dp.codigoCampana;

            Solnotra.NorriVo.AppCode.Funciones fuc = new Solnotra.NorriVo.AppCode.Funciones();
            // The numeric check decides between using idClient directly and resolving it through
            // ClientesBll, with the same fallback to the raw value when no client is found.
            if (fuc.IsNumeric(dp.idClient.Trim()))
            {
                objTransactionDetail.det_strIdentificacion = dp.idClient.Trim();
            }
            else // si es customerId el que esta llegando, se debe obtener la identificacion del cliente
            {
                gim_clientes obj = new gim_clientes();
                ClientesBll objClientesBLL = new ClientesBll(dp.cdgimnasio);
                obj = objClientesBLL.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (obj != null)
                {
                    objTransactionDetail.det_strIdentificacion = obj.cli_identifi.ToString().Trim();
                }
                else objTransactionDetail.det_strIdentificacion = dp.idClient.Trim();
            }


            objTransactionDetail.det_strIdentificacionMemb = "";
            objTransactionDetail.det_strNombrePlan = dp.namePLan;
            objTransactionDetail.det_strNombreSucursal = dp.nameBranch;
            // This label marks the row as part of a subscription rather than a normal purchase.
            objTransactionDetail.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";
            objTransactionDetail.FK_strReferencia = dp.reference;
            objTransactionDetail.det_intAdminCashingId = dp.cashingAdminId;
            objTransactionDetail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            objTransactionDetail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll objTransactionBll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // The header and detail are inserted together. Success leads to the promo call and the
            // payment log, and failure leads to the exception below.
            if (objTransactionBll.InsertTransaction(objPelTransaction, objTransactionDetail))
            {
                if (objTransactionDetail != null && objTransactionDetail.det_strCodigoPromoActividad != null && objTransactionDetail.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(objTransactionDetail.cdgimnasio, objTransactionDetail.det_strCodigoPromoActividad, objTransactionDetail.det_strIdentificacion);
                }



                // guardar el log del proceso de pago
                LogPagosBll objLogBll = new LogPagosBll();
                // A failed log insert is only recorded, and true is still returned.
                if (objLogBll.InsertLogPago(objPelTransaction.tran_strReferencia, objPelTransaction.cdgimnasio) != 1)
                {
                    logs.EscribirError("No se guardo el log de pago para la transaccion" + objPelTransaction.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // tran_intTransactionId was set to 0 above, and this message reports whatever
                // value it holds after the failed insert.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + objPelTransaction.tran_intTransactionId);
            }
        }

        #endregion

         
    }
}
