/*
 * Builds and stores a pending payment transaction for a gym sale made through a payment gateway,
 * as a header record plus a detail record, for either a single purchase or a subscription setup.
 * Each static method maps a DatosPago into a PEL_Transaccion and a PEL_TransaccionDetalle, loads
 * merchant data for the gym, branch and payment method, resolves the client's identification, and
 * passes both records to PEL_TransaccionesBll.InsertTransaction. After a successful insert it
 * updates any activity promo code and writes a payment log entry; if the insert fails it throws.
 * The two methods share no state; they differ in the purchase type written and in how reference
 * and payment type are null-guarded.
 */
namespace Solnotra.NorriVo.Autoregistro
{
    using Errores;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.Entidades;
    using MSCaptcha;
    using Solnotra.NorriVo.AppCode;
    using Solnotra.NorriVo.AppCode.Pagos;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;
    using Microsoft.VisualBasic;

    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {

        /// <summary>
        /// Returns true once the header and detail are inserted; it never returns false, because an
        /// insert failure throws instead. Each call creates its own business-layer objects bound to
        /// dp.cdgimnasio.
        /// </summary>
        private static bool saveTransactionWompi(DatosPago dp)
        {
            string sMetodoPago = "";
            // Maps the numeric payment method to the label stored as the payment type: 1 gives
            // "UNICO", 2 gives "SUBSCRIPCIÓN", 3 gives "DEBITO A TU CUENTA"; any other value
            // leaves it as an empty string.
            switch (dp.automaticDebit)
            {
                case 1:
                    sMetodoPago = "UNICO";
                    break;
                case 2:
                    sMetodoPago = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    sMetodoPago = "DEBITO A TU CUENTA"; ;
                    break;
            }
            Funciones f = new Funciones();
            dLogs log = new dLogs();
            PEL_Transaccion pel = new PEL_Transaccion();
            DataCommerceBll dc_bll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dcomm = new eDataCommerce();
            // The same automaticDebit value selects the merchant record here and is stored as
            // PaymentMethodID below. The fields read from dcomm below assume this lookup returns a
            // record.
            dcomm = dc_bll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            pel.cdgimnasio = dp.cdgimnasio;
            pel.tran_bitUsada = false;
            pel.tran_dtmFecha = DateTime.Now;
            pel.tran_intTransactionId = 0;
            pel.tran_modificado = 1;
            // Every transaction starts as "PENDIENTE" and unused, with a zero transaction id and
            // the current server time.
            pel.tran_strEstado = "PENDIENTE";
            // A null reference is stored as an empty string in the header, while the detail's
            // FK_strReferencia below gets dp.reference as given.
            pel.tran_strReferencia = dp.reference == null ? "" : dp.reference;
            pel.tran_strTipoPago = sMetodoPago == null ? "" : sMetodoPago;
            pel.tran_Identificador = dcomm.identifier;
            pel.tran_LlaveTransaccional = dcomm.transactionalKey;
            pel.tran_LlaveMD5 = "";
            pel.MerchantID = dcomm.merchantID;
            pel.AccountID = dcomm.accountID;
            pel.PaymentMethodID = dp.automaticDebit;
            pel.tran_strAutorizacion_CUS = "";
            pel.tran_strCodigoFranquicia = "";
            // The payment medium is always written as "TC" in both methods, whatever
            // automaticDebit is.
            pel.tran_strMedioPago = "TC";
            pel.tran_strNombreBanco = "";
            pel.tran_strReasonCode = "";
            pel.tran_strReasonText = "";
            pel.tran_strTipoMoneda = "";
            pel.tran_strTokenUtilizado = "";
            // The gateway id comes from a per-gym lookup, independent of branch or payment method.
            pel.tran_PaymentGatewayId = f.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle pel_d = new PEL_TransaccionDetalle();
            pel_d.cdgimnasio = dp.cdgimnasio;
            pel_d.det_dcmValor_CI = dp.value_CI;
            pel_d.det_dcmValor_SI = dp.value_SI;
            pel_d.det_dcmValorAdi_CI = dp.valueAdi_CI;
            pel_d.det_dcmValorAdi_SI = dp.valueAdi_SI;
            pel_d.det_dtmFechaInicio = dp.initDate;
            pel_d.det_intIdPlan = dp.idPlan;
            pel_d.det_intIdSucursal = dp.idBranch;
            pel_d.det_modificado = 1;
            pel_d.det_strCodigoReferido = dp.referredCode;
            pel_d.det_strCodigoConvenio = dp.aggreementCode;
            pel_d.det_strCodigoPromoActividad = dp.actPromoCode;
            Funciones funciones = new Funciones();
            // dp.idClient must not be null, since Trim is called on it. A numeric value such as "
            // 12345 " is stored trimmed as "12345"; anything else is looked up as a client
            // identifier string.
            if (funciones.IsNumeric(dp.idClient.Trim()))
            {
                pel_d.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes gc = new gim_clientes();
                ClientesBll clibll = new ClientesBll(dp.cdgimnasio);
                // If a client matches, its stored cli_identifi is used; if not, the trimmed input
                // is kept so the detail never gets a null identification from this branch.
                gc = clibll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (gc != null)
                {
                    pel_d.det_strIdentificacion = gc.cli_identifi.ToString().Trim();
                }
                else
                {
                    pel_d.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            pel_d.det_strIdentificacionMemb = "";
            pel_d.det_strNombrePlan = dp.namePLan;
            pel_d.det_strNombreSucursal = dp.nameBranch;
            // Marks this detail as an ordinary purchase; the subscription method writes a
            // different purchase type.
            pel_d.det_strTipoCompra = "COMPRA NORMAL";
            pel_d.FK_strReferencia = dp.reference;

            pel_d.det_intAdminCashingId = dp.cashingAdminId;
            pel_d.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            pel_d.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll pelbll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // Header and detail are inserted together in one call; the promo update and payment
            // log below run only when it reports success.
            if (pelbll.InsertTransaction(pel, pel_d))
            {
                #region promo code
                // Only a non-empty activity promo code triggers the update, and it is keyed by the
                // resolved identification, not the raw dp.idClient.
                if (pel_d != null && pel_d.det_strCodigoPromoActividad != null && pel_d.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(pel_d.cdgimnasio, pel_d.det_strCodigoPromoActividad, pel_d.det_strIdentificacion);
                }
                #endregion
                LogPagosBll logPago = new LogPagosBll();
                // A log insert result other than 1 is only written to the error log; the method
                // still returns true because the transaction itself was stored.
                if (logPago.InsertLogPago(pel.tran_strReferencia, pel.cdgimnasio, null, null) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + pel.tran_strReferencia.ToString());
                }

                return true;
            }
            else
            {

                // The message tells the customer the payment went through but could not be stored,
                // and appends pel.tran_intTransactionId, which is set to 0 above before the insert
                // call.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + pel.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Same flow as saveTransactionWompi, for the subscription process; it returns true on a
        /// stored transaction and throws otherwise.
        /// </summary>
        private static bool saveTransactionSubscriptionWompi(DatosPago dp)
        {
            string sMetodoPago = "";
            switch (dp.automaticDebit)
            {
                case 1:
                    sMetodoPago = "UNICO";
                    break;
                case 2:
                    sMetodoPago = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    sMetodoPago = "DEBITO A TU CUENTA"; ;
                    break;
            }
            Funciones f = new Funciones();
            dLogs log = new dLogs();
            PEL_Transaccion pel = new PEL_Transaccion();
            DataCommerceBll dc_bll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dcomm = new eDataCommerce();
            dcomm = dc_bll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            pel.cdgimnasio = dp.cdgimnasio;
            pel.tran_bitUsada = false;
            pel.tran_dtmFecha = DateTime.Now;
            pel.tran_intTransactionId = 0;
            pel.tran_modificado = 1;
            pel.tran_strEstado = "PENDIENTE";
            // Unlike saveTransactionWompi, reference and payment type are copied as given, so a
            // null dp.reference stays null in the header.
            pel.tran_strReferencia = dp.reference;
            pel.tran_strTipoPago = sMetodoPago;
            pel.tran_Identificador = dcomm.identifier;
            pel.tran_LlaveTransaccional = dcomm.transactionalKey;
            pel.tran_LlaveMD5 = "";
            pel.MerchantID = dcomm.merchantID;
            pel.AccountID = dcomm.accountID;
            pel.PaymentMethodID = dp.automaticDebit;
            pel.tran_strAutorizacion_CUS = "";
            pel.tran_strCodigoFranquicia = "";
            pel.tran_strMedioPago = "TC";
            pel.tran_strNombreBanco = "";
            pel.tran_strReasonCode = "";
            pel.tran_strReasonText = "";
            pel.tran_strTipoMoneda = "";
            pel.tran_strTokenUtilizado = "";
            pel.tran_PaymentGatewayId = f.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle pel_d = new PEL_TransaccionDetalle();
            pel_d.cdgimnasio = dp.cdgimnasio;
            pel_d.det_dcmValor_CI = dp.value_CI;
            pel_d.det_dcmValor_SI = dp.value_SI;
            pel_d.det_dcmValorAdi_CI = dp.valueAdi_CI;
            pel_d.det_dcmValorAdi_SI = dp.valueAdi_SI;
            pel_d.det_dtmFechaInicio = dp.initDate;
            pel_d.det_intIdPlan = dp.idPlan;
            pel_d.det_intIdSucursal = dp.idBranch;
            pel_d.det_modificado = 1;
            pel_d.det_strCodigoReferido = dp.referredCode;
            pel_d.det_strCodigoConvenio = dp.aggreementCode;
            pel_d.det_strCodigoPromoActividad = dp.actPromoCode;
            Funciones funciones = new Funciones();
            // Same identification rule: a numeric idClient is used trimmed, otherwise it is
            // resolved through the client lookup, falling back to the trimmed input.
            if (funciones.IsNumeric(dp.idClient.Trim()))
            {
                pel_d.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes gc = new gim_clientes();
                ClientesBll clibll = new ClientesBll(dp.cdgimnasio);
                gc = clibll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (gc != null)
                {
                    pel_d.det_strIdentificacion = gc.cli_identifi.ToString().Trim();
                }
                else
                {
                    pel_d.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            pel_d.det_strIdentificacionMemb = "";
            pel_d.det_strNombrePlan = dp.namePLan;
            pel_d.det_strNombreSucursal = dp.nameBranch;
            // The only value in the detail that differs from saveTransactionWompi, recording this
            // as a subscription process rather than a normal purchase.
            pel_d.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";
            pel_d.FK_strReferencia = dp.reference;

            pel_d.det_intAdminCashingId = dp.cashingAdminId;
            pel_d.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            pel_d.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll pelbll = new PEL_TransaccionesBll(dp.cdgimnasio);
            // On success the promo code update and payment log follow, in that order, exactly as
            // in the single-payment method.
            if (pelbll.InsertTransaction(pel, pel_d))
            {
                #region promo code
                if (pel_d != null && pel_d.det_strCodigoPromoActividad != null && pel_d.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(pel_d.cdgimnasio, pel_d.det_strCodigoPromoActividad, pel_d.det_strIdentificacion);
                }
                #endregion
                LogPagosBll logPago = new LogPagosBll();
                // A failed log write is recorded but does not change the true result.
                if (logPago.InsertLogPago(pel.tran_strReferencia, pel.cdgimnasio, null, null) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + pel.tran_strReferencia.ToString());
                }

                return true;
            }
            else
            {

                // Thrown in place of a false return, so callers must catch it to show the message.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + pel.tran_intTransactionId);
            }
        }


    }
}
