/*
 * Records payment transactions for the self-registration shop page and exposes page web methods
 * that return contract, branch, plan and commerce data. Each of the four save methods maps a
 * DatosPago into a header PEL_Transaccion and a PEL_TransaccionDetalle. Merchant keys come from
 * DataCommerceBll for the gym, branch and payment method, and the pair is inserted together
 * through PEL_TransaccionesBll. After a successful insert, a method updates the activity
 * promotional code if one was given and writes a payment log. A failed insert throws a message for
 * the user, so these methods never return false. A separate helper sends the welcome email, adding
 * a medical survey link when the gym's application has a "Salud" menu.
 */
using System;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Web;
using MSCaptcha;
using System.Web.Security;
using System.Web.Services;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Autoregistro
{
	public partial class Autoregistro_Shop : System.Web.UI.Page
	{
		#region "METODOS PRIVADOS"

		/// <summary>
		/// Stores a pending subscription transaction for the MercadoPago flow, with transaction id
		/// 0 and every gateway-response field blank. Unlike the other save methods, it does not
		/// copy the campaign promo code (codigoCampana) into the detail. It returns true only when
		/// the insert succeeds; otherwise it throws.
		/// </summary>
		private static bool saveTransactionSubscriptionMercadoPago(DatosPago dp)
		{
			string methodName = "";
			// Maps automaticDebit to the label stored as tran_strTipoPago: 1 gives "UNICO", 2
			// gives "SUBSCRIPCIÓN" and 3 gives "DEBITO A TU CUENTA". Any other value leaves the
			// label as the empty string.
			switch (dp.automaticDebit)
			{
				case 1:
					methodName = "UNICO";
					break;
				case 2:
					methodName = "SUBSCRIPCIÓN";
					break;
				case 3:
					methodName = "DEBITO A TU CUENTA";
					break;
			}

			Funciones funciones = new Funciones();
			Errores.dLogs logger = new Errores.dLogs();
			PEL_Transaccion oTransaction = new PEL_Transaccion();

			DataCommerceBll bllDataCommerce = new DataCommerceBll(dp.cdgimnasio);
			eDataCommerce datacommerce = new eDataCommerce();
			// The same automaticDebit value that picks the label also selects which commerce row
			// supplies the identifier, transactional key, merchant and account below. It is stored
			// again as PaymentMethodID.
			datacommerce = bllDataCommerce.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

			oTransaction.cdgimnasio = dp.cdgimnasio;
			oTransaction.tran_bitUsada = false;
			oTransaction.tran_dtmFecha = DateTime.Now;
			// No gateway id exists yet, so 0 is stored; this same value is what appears in the
			// exception text if the insert fails.
			oTransaction.tran_intTransactionId = 0;
			oTransaction.tran_modificado = 1;
			oTransaction.tran_strEstado = "PENDIENTE";
			oTransaction.tran_strReferencia = dp.reference;
			oTransaction.tran_strTipoPago = methodName;
			oTransaction.tran_Identificador = datacommerce.identifier;
			oTransaction.tran_LlaveTransaccional = datacommerce.transactionalKey;
			// The MD5 key column is filled with an empty string rather than computed here.
			oTransaction.tran_LlaveMD5 = "";
			oTransaction.MerchantID = datacommerce.merchantID;
			oTransaction.AccountID = datacommerce.accountID;
			oTransaction.PaymentMethodID = dp.automaticDebit;

			// Gateway response fields start empty at this pending stage; saveTransactionApproved
			// is the method that fills them from gateway values.
			oTransaction.tran_strAutorizacion_CUS = "";
			oTransaction.tran_strCodigoFranquicia = "";
			oTransaction.tran_strMedioPago = "";
			oTransaction.tran_strNombreBanco = "";
			oTransaction.tran_strReasonCode = "";
			oTransaction.tran_strReasonText = "";
			oTransaction.tran_strTipoMoneda = "";
			oTransaction.tran_strTokenUtilizado = "";
			// The gateway id is resolved per gym only, independent of branch or payment method.
			oTransaction.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

			PEL_TransaccionDetalle oTransaccionDetail = new PEL_TransaccionDetalle();
			oTransaccionDetail.cdgimnasio = dp.cdgimnasio;
			// Amounts with and without tax (_CI and _SI suffixes), along with the additional and
			// admin cashing amounts below, are copied from dp unchanged; no arithmetic happens
			// here.
			oTransaccionDetail.det_dcmValor_CI = dp.value_CI;
			oTransaccionDetail.det_dcmValor_SI = dp.value_SI;

			oTransaccionDetail.det_dcmValorAdi_CI = dp.valueAdi_CI;
			oTransaccionDetail.det_dcmValorAdi_SI = dp.valueAdi_SI;
			oTransaccionDetail.det_dtmFechaInicio = dp.initDate;
			oTransaccionDetail.det_intIdPlan = dp.idPlan;
			oTransaccionDetail.det_intIdSucursal = dp.idBranch;
			oTransaccionDetail.det_modificado = 1;
			oTransaccionDetail.det_strCodigoReferido = dp.referredCode;
			oTransaccionDetail.det_strCodigoConvenio = dp.aggreementCode;
			oTransaccionDetail.det_strCodigoPromoActividad = dp.actPromoCode;

			Funciones funcionesMembresias = new Funciones();

			// Identification rule: a numeric trimmed idClient is stored as is. Otherwise the
			// client is looked up by that string and its cli_identifi is stored, and if no client
			// is found the trimmed raw value is kept. For example, " 12345 " is stored as "12345".
			// dp.idClient must not be null because Trim is called on it.
			if (funcionesMembresias.IsNumeric(dp.idClient.Trim()))
			{
				oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
			}
			else
			{
				gim_clientes cliente = new gim_clientes();
				ClientesBll bllClientes = new ClientesBll(dp.cdgimnasio);
				cliente = bllClientes.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
				if (cliente != null)
				{
					oTransaccionDetail.det_strIdentificacion = cliente.cli_identifi.ToString().Trim();
				}
				else
				{
					oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
				}
			}

			// The membership identification is stored empty; only the client identification is
			// resolved.
			oTransaccionDetail.det_strIdentificacionMemb = "";
			oTransaccionDetail.det_strNombrePlan = dp.namePLan;
			oTransaccionDetail.det_strNombreSucursal = dp.nameBranch;

			// Purchase type is fixed text for the subscription flows, whereas the approved flow
			// takes it from dp.description.
			oTransaccionDetail.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";
			oTransaccionDetail.FK_strReferencia = dp.reference;
			oTransaccionDetail.det_intAdminCashingId = dp.cashingAdminId;
			oTransaccionDetail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
			oTransaccionDetail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

			PEL_TransaccionesBll oTransactionBll = new PEL_TransaccionesBll(dp.cdgimnasio);

			// Header and detail go to the business layer in one call. Only the true branch
			// continues; on false, the else branch throws with tran_intTransactionId, which is 0
			// for this method.
			if (oTransactionBll.InsertTransaction(oTransaction , oTransaccionDetail))
			{
				if (oTransaccionDetail != null)
				{
					// The promotional code is marked as used only after the insert has succeeded,
					// and only for a non-null, non-empty activity code. It uses the identification
					// resolved above, so a non-numeric idClient is passed as the looked-up
					// cli_identifi when a client was found.
					if ((oTransaccionDetail.det_strCodigoPromoActividad != null) && (oTransaccionDetail.det_strCodigoPromoActividad != ""))
					{
						validatePromotionalCodePromoUpdate(oTransaccionDetail.cdgimnasio, oTransaccionDetail.det_strCodigoPromoActividad, oTransaccionDetail.det_strIdentificacion);
					}
				}

				LogPagosBll logPago = new LogPagosBll();

				// A payment log insert that does not return 1 is only written to the error log;
				// the method still returns true, so a missing log never undoes the stored
				// transaction.
				if (logPago.InsertLogPago(oTransaction.tran_strReferencia, oTransaction.cdgimnasio) != 1)
					logger.EscribirError("No se guardo el log de pago para la transaccion" + oTransaction.tran_strReferencia.ToString());

				return true;
			}
			else
				throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + oTransaction.tran_intTransactionId);


		}


		/// <summary>
		/// Stores a pending subscription transaction for the Datafast flow. It matches the
		/// MercadoPago version except that the payment medium is fixed to "TC" and the campaign
		/// promo code is copied into the detail.
		/// </summary>
		private static bool saveTransactionSubscriptionDatafast(DatosPago dp)
		{
			string methodName = "";
			// Same automaticDebit-to-label mapping as the other subscription saves; values outside
			// 1 to 3 store an empty label.
			switch (dp.automaticDebit)
			{
				case 1:
					methodName = "UNICO";
					break;
				case 2:
					methodName = "SUBSCRIPCIÓN";
					break;
				case 3:
					methodName = "DEBITO A TU CUENTA";
					break;
			}

			Funciones funciones = new Funciones();
			Errores.dLogs logger = new Errores.dLogs();
			PEL_Transaccion oTransaction = new PEL_Transaccion();

			DataCommerceBll bllDataCommerce = new DataCommerceBll(dp.cdgimnasio);
			eDataCommerce datacommerce = new eDataCommerce();
			// Merchant data is keyed by gym, branch and automaticDebit, exactly as in the other
			// save methods.
			datacommerce = bllDataCommerce.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

			oTransaction.cdgimnasio = dp.cdgimnasio;
			oTransaction.tran_bitUsada = false;
			oTransaction.tran_dtmFecha = DateTime.Now;
			// Transaction id 0 is stored and later reported in the failure message.
			oTransaction.tran_intTransactionId = 0;
			oTransaction.tran_modificado = 1;
			oTransaction.tran_strEstado = "PENDIENTE";
			oTransaction.tran_strReferencia = dp.reference;
			oTransaction.tran_strTipoPago = methodName;
			oTransaction.tran_Identificador = datacommerce.identifier;
			oTransaction.tran_LlaveTransaccional = datacommerce.transactionalKey;
			oTransaction.tran_LlaveMD5 = "";
			oTransaction.MerchantID = datacommerce.merchantID;
			oTransaction.AccountID = datacommerce.accountID;
			oTransaction.PaymentMethodID = dp.automaticDebit;

			oTransaction.tran_strAutorizacion_CUS = "";
			oTransaction.tran_strCodigoFranquicia = "";
			// Payment medium is preset to "TC" here, while the other pending saves leave it blank.
			oTransaction.tran_strMedioPago = "TC";
			oTransaction.tran_strNombreBanco = "";
			oTransaction.tran_strReasonCode = "";
			oTransaction.tran_strReasonText = "";
			oTransaction.tran_strTipoMoneda = "";
			oTransaction.tran_strTokenUtilizado = "";
			oTransaction.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

			PEL_TransaccionDetalle oTransaccionDetail = new PEL_TransaccionDetalle();
			oTransaccionDetail.cdgimnasio = dp.cdgimnasio;
			oTransaccionDetail.det_dcmValor_CI = dp.value_CI;
			oTransaccionDetail.det_dcmValor_SI = dp.value_SI;

			oTransaccionDetail.det_dcmValorAdi_CI = dp.valueAdi_CI;
			oTransaccionDetail.det_dcmValorAdi_SI = dp.valueAdi_SI;
			oTransaccionDetail.det_dtmFechaInicio = dp.initDate;
			oTransaccionDetail.det_intIdPlan = dp.idPlan;
			oTransaccionDetail.det_intIdSucursal = dp.idBranch;
			oTransaccionDetail.det_modificado = 1;
			oTransaccionDetail.det_strCodigoReferido = dp.referredCode;
			oTransaccionDetail.det_strCodigoConvenio = dp.aggreementCode;
			oTransaccionDetail.det_strCodigoPromoActividad = dp.actPromoCode;
            // The campaign code is copied alongside the activity promo code, but only the activity
            // code triggers the promotional update after insert.
            oTransaccionDetail.det_strCodigoPromoCampana = dp.codigoCampana;

            Funciones funcionesMembresias = new Funciones();

			// Same identification resolution as in the MercadoPago save: use numeric input
			// directly, otherwise use the looked-up client's cli_identifi, falling back to the
			// trimmed input.
			if (funcionesMembresias.IsNumeric(dp.idClient.Trim()))
			{
				oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
			}
			else
			{
				gim_clientes cliente = new gim_clientes();
				ClientesBll bllClientes = new ClientesBll(dp.cdgimnasio);
				cliente = bllClientes.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
				if (cliente != null)
				{
					oTransaccionDetail.det_strIdentificacion = cliente.cli_identifi.ToString().Trim();
				}
				else
				{
					oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
				}
			}

			oTransaccionDetail.det_strIdentificacionMemb = "";
			oTransaccionDetail.det_strNombrePlan = dp.namePLan;
			oTransaccionDetail.det_strNombreSucursal = dp.nameBranch;

			oTransaccionDetail.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";
			oTransaccionDetail.FK_strReferencia = dp.reference;
			oTransaccionDetail.det_intAdminCashingId = dp.cashingAdminId;
			oTransaccionDetail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
			oTransaccionDetail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

			PEL_TransaccionesBll oTransactionBll = new PEL_TransaccionesBll(dp.cdgimnasio);

			// On insert failure, the else branch throws instead of returning false.
			if (oTransactionBll.InsertTransaction(oTransaction , oTransaccionDetail))
			{
				if (oTransaccionDetail != null)
				{
					if ((oTransaccionDetail.det_strCodigoPromoActividad != null) && (oTransaccionDetail.det_strCodigoPromoActividad != ""))
					{
						validatePromotionalCodePromoUpdate(oTransaccionDetail.cdgimnasio, oTransaccionDetail.det_strCodigoPromoActividad, oTransaccionDetail.det_strIdentificacion);
					}
				}

				LogPagosBll logPago = new LogPagosBll();

				// A failed payment log is recorded but does not change the true result.
				if (logPago.InsertLogPago(oTransaction.tran_strReferencia, oTransaction.cdgimnasio) != 1)
					logger.EscribirError("No se guardo el log de pago para la transaccion" + oTransaction.tran_strReferencia.ToString());

				return true;
			}
			else
				throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + oTransaction.tran_intTransactionId);
		}

		/// <summary>
		/// Stores a pending subscription linked to a payment session. The detail is built the same
		/// way as in the Datafast save, but the header carries a session request id instead of 0
		/// and leaves the payment medium blank.
		/// </summary>
		private static bool saveTransactionPendingSubscription(eSessionPay sessionPay, DatosPago dp)
		{
			string methodName = "";
			switch (dp.automaticDebit)
			{
				case 1:
					methodName = "UNICO";
					break;
				case 2:
					methodName = "SUBSCRIPCIÓN";
					break;
				case 3:
					methodName = "DEBITO A TU CUENTA";
					break;
			}

			Funciones funciones = new Funciones();
			Errores.dLogs logger = new Errores.dLogs();
			PEL_Transaccion oTransaction = new PEL_Transaccion();

			DataCommerceBll bllDataCommerce = new DataCommerceBll(dp.cdgimnasio);
			eDataCommerce datacommerce = new eDataCommerce();
			// Commerce data is selected by gym, branch and automaticDebit, and that same
			// automaticDebit is saved as PaymentMethodID.
			datacommerce = bllDataCommerce.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

			oTransaction.cdgimnasio = dp.cdgimnasio;
			oTransaction.tran_bitUsada = false;
			oTransaction.tran_dtmFecha = DateTime.Now;
			// The numeric id is set to 1, and the string id comes from the session; when
			// requestID_String is null the string "1" is used, so the column is never null.
			oTransaction.tran_intTransactionId = 1;
			oTransaction.strTransactionId = (sessionPay.requestID_String == null) ? "1" : sessionPay.requestID_String; 
			oTransaction.tran_modificado = 1;
			oTransaction.tran_strEstado = "PENDIENTE";
			oTransaction.tran_strReferencia = dp.reference;
			oTransaction.tran_strTipoPago = methodName;
			oTransaction.tran_Identificador = datacommerce.identifier;
			oTransaction.tran_LlaveTransaccional = datacommerce.transactionalKey;
			oTransaction.tran_LlaveMD5 = "";
			oTransaction.MerchantID = datacommerce.merchantID;
			oTransaction.AccountID = datacommerce.accountID;
			oTransaction.PaymentMethodID = dp.automaticDebit;

			oTransaction.tran_strAutorizacion_CUS = "";
			oTransaction.tran_strCodigoFranquicia = "";
			// Payment medium and the other gateway fields stay empty until an approved transaction
			// is saved.
			oTransaction.tran_strMedioPago = "";
			oTransaction.tran_strNombreBanco = "";
			oTransaction.tran_strReasonCode = "";
			oTransaction.tran_strReasonText = "";
			oTransaction.tran_strTipoMoneda = "";
			oTransaction.tran_strTokenUtilizado = "";
			oTransaction.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

			PEL_TransaccionDetalle oTransaccionDetail = new PEL_TransaccionDetalle();
			oTransaccionDetail.cdgimnasio = dp.cdgimnasio;
			oTransaccionDetail.det_dcmValor_CI = dp.value_CI;
			oTransaccionDetail.det_dcmValor_SI = dp.value_SI;

			oTransaccionDetail.det_dcmValorAdi_CI = dp.valueAdi_CI;
			oTransaccionDetail.det_dcmValorAdi_SI = dp.valueAdi_SI;
			oTransaccionDetail.det_dtmFechaInicio = dp.initDate;
			oTransaccionDetail.det_intIdPlan = dp.idPlan;
			oTransaccionDetail.det_intIdSucursal = dp.idBranch;
			oTransaccionDetail.det_modificado = 1;
			oTransaccionDetail.det_strCodigoReferido = dp.referredCode;
			oTransaccionDetail.det_strCodigoConvenio = dp.aggreementCode;
			oTransaccionDetail.det_strCodigoPromoActividad = dp.actPromoCode;
            // The campaign promo code is carried into the detail as in the Datafast save.
            oTransaccionDetail.det_strCodigoPromoCampana = dp.codigoCampana;

            Funciones funcionesMembresias = new Funciones();

			// Identification is resolved with the same numeric-or-lookup rule used in the other
			// save methods.
			if (funcionesMembresias.IsNumeric(dp.idClient.Trim()))
			{
				oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
			}
			else
			{
				gim_clientes cliente = new gim_clientes();
				ClientesBll bllClientes = new ClientesBll(dp.cdgimnasio);
				cliente = bllClientes.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
				if (cliente != null)
				{
					oTransaccionDetail.det_strIdentificacion = cliente.cli_identifi.ToString().Trim();
				}
				else
				{
					oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
				}
			}

			oTransaccionDetail.det_strIdentificacionMemb = "";
			oTransaccionDetail.det_strNombrePlan = dp.namePLan;
			oTransaccionDetail.det_strNombreSucursal = dp.nameBranch;

			oTransaccionDetail.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";
			oTransaccionDetail.FK_strReferencia = dp.reference;
			oTransaccionDetail.det_intAdminCashingId = dp.cashingAdminId;
			oTransaccionDetail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
			oTransaccionDetail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

			PEL_TransaccionesBll oTransactionBll = new PEL_TransaccionesBll(dp.cdgimnasio);

			// A failed insert throws with IdTransaction 1, the value set above, not the session
			// string.
			if (oTransactionBll.InsertTransaction(oTransaction, oTransaccionDetail))
			{
				if (oTransaccionDetail != null)
				{
					if ((oTransaccionDetail.det_strCodigoPromoActividad != null) && (oTransaccionDetail.det_strCodigoPromoActividad != ""))
					{
						validatePromotionalCodePromoUpdate(oTransaccionDetail.cdgimnasio, oTransaccionDetail.det_strCodigoPromoActividad, oTransaccionDetail.det_strIdentificacion);
					}
				}

				LogPagosBll logPago = new LogPagosBll();

				if (logPago.InsertLogPago(oTransaction.tran_strReferencia, oTransaction.cdgimnasio) != 1)
					logger.EscribirError("No se guardo el log de pago para la transaccion" + oTransaction.tran_strReferencia.ToString());

				return true;
			}
			else
				throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + oTransaction.tran_intTransactionId);
		}

		/// <summary>
		/// Stores a transaction with the gateway's answer. The status comes from res, gateway
		/// strings are normalized so null becomes empty, the purchase type comes from
		/// dp.description, and the payment method id comes from the commerce row rather than from
		/// dp.
		/// </summary>
		private static bool saveTransactionApproved(eSessionPay sessionPay, DatosPago dp, string res, string token, string franq, string nameBank, string reasonCode, string reasonText, string divisa, string method)
		{
			Errores.dLogs logger = new Errores.dLogs();

			string methodName = "";
			// In this mapping, 2 gives "RECURRENTE" instead of "SUBSCRIPCIÓN"; 1 and 3 match the
			// pending saves, and other values give an empty label.
			switch (dp.automaticDebit)
			{
				case 1:
					methodName = "UNICO";
					break;
				case 2:
					methodName = "RECURRENTE";
					break;
				case 3:
					methodName = "DEBITO A TU CUENTA";
					break;
			}
			Funciones funciones = new Funciones();

			DataCommerceBll bllDataCommerce = new DataCommerceBll(dp.cdgimnasio);
			eDataCommerce datacommerce = new eDataCommerce();
			datacommerce = bllDataCommerce.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

			PEL_Transaccion oTransaction = new PEL_Transaccion();
			oTransaction.cdgimnasio = dp.cdgimnasio;
			oTransaction.tran_bitUsada = false;
			oTransaction.tran_dtmFecha = DateTime.Now;
			oTransaction.tran_intTransactionId = 1;
			// The string transaction id comes from the session, with "1" when requestID_String is
			// null; the numeric id is fixed at 1.
			oTransaction.strTransactionId = (sessionPay.requestID_String == null) ? "1" : sessionPay.requestID_String; 
			oTransaction.tran_modificado = 1;
			// The gateway result becomes the stored status, so a null result is saved as an empty
			// status rather than "PENDIENTE".
			oTransaction.tran_strEstado = (res == null) ? "" : res;
			oTransaction.tran_strReferencia = dp.reference;
			oTransaction.tran_strTipoPago = (methodName == null) ? "" : methodName;
			oTransaction.tran_Identificador = datacommerce.identifier;
			oTransaction.tran_LlaveTransaccional = datacommerce.transactionalKey;
			oTransaction.tran_LlaveMD5 = "";
			oTransaction.MerchantID = datacommerce.merchantID;
			oTransaction.AccountID = datacommerce.accountID;
			// PaymentMethodID is read from the commerce row's own paymentMethodID, not copied from
			// dp.automaticDebit as in the pending saves.
			oTransaction.PaymentMethodID = datacommerce.paymentMethodID;

			// The CUS authorization is copied from dp without the null-to-empty normalization
			// applied to the gateway parameters below.
			oTransaction.tran_strAutorizacion_CUS = dp.authorizationCUS;
			// Each gateway value is stored as given, with null replaced by empty; for example, a
			// null franq stores "", and "VISA" stores "VISA".
			oTransaction.tran_strCodigoFranquicia = (franq == null) ? "" : franq;
			oTransaction.tran_strMedioPago = (method == null) ? "" : method;
			oTransaction.tran_strNombreBanco = (nameBank == null) ? "" : nameBank;
			oTransaction.tran_strReasonCode = (reasonCode == null) ? "" : reasonCode;
			oTransaction.tran_strReasonText = (reasonText == null) ? "" : reasonText;
			oTransaction.tran_strTipoMoneda = (divisa == null) ? "" : divisa;
			oTransaction.tran_strTokenUtilizado = (token == null) ? "" : token;
			oTransaction.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

			PEL_TransaccionDetalle oTransaccionDetail = new PEL_TransaccionDetalle();
			oTransaccionDetail.cdgimnasio = dp.cdgimnasio;
			oTransaccionDetail.det_dcmValor_CI = dp.value_CI;
			oTransaccionDetail.det_dcmValor_SI = dp.value_SI;
			oTransaccionDetail.det_dcmValorAdi_CI = dp.valueAdi_CI;
			oTransaccionDetail.det_dcmValorAdi_SI = dp.valueAdi_SI;
			oTransaccionDetail.det_dtmFechaInicio = dp.initDate;
			oTransaccionDetail.det_intIdPlan = dp.idPlan;
			oTransaccionDetail.det_intIdSucursal = dp.idBranch;
			oTransaccionDetail.det_modificado = 1;
			oTransaccionDetail.det_strCodigoReferido = dp.referredCode;
			oTransaccionDetail.det_strCodigoConvenio = dp.aggreementCode;
			oTransaccionDetail.det_strCodigoPromoActividad = dp.actPromoCode;
            // The campaign code is stored but does not drive the post-insert promotional update;
            // only the activity code does.
            oTransaccionDetail.det_strCodigoPromoCampana = dp.codigoCampana;

			Funciones funcionesMembresias = new Funciones();

			// The client identification follows the same numeric-or-lookup rule as the pending
			// saves.
			if (funcionesMembresias.IsNumeric(dp.idClient.Trim()))
			{
				oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
			}
			else
			{
				gim_clientes cliente = new gim_clientes();
				ClientesBll bllClientes = new ClientesBll(dp.cdgimnasio);
				cliente = bllClientes.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
				if (cliente != null)
				{
					oTransaccionDetail.det_strIdentificacion = cliente.cli_identifi.ToString().Trim();
				}
				else
				{
					oTransaccionDetail.det_strIdentificacion = dp.idClient.Trim();
				}
			}

			oTransaccionDetail.det_strIdentificacionMemb = "";
			oTransaccionDetail.det_strNombrePlan = dp.namePLan;
			oTransaccionDetail.det_strNombreSucursal = dp.nameBranch;

			// The purchase type is whatever description the caller placed in dp, unlike the fixed
			// subscription text.
			oTransaccionDetail.det_strTipoCompra = dp.description;
			oTransaccionDetail.FK_strReferencia = dp.reference;
			oTransaccionDetail.det_intAdminCashingId = dp.cashingAdminId;
			oTransaccionDetail.det_dcmValorAdmin_CI = dp.cashingAdminCI;
			oTransaccionDetail.det_dcmValorAdmin_SI = dp.cashingAdminSI;

			PEL_TransaccionesBll oTransactionBll = new PEL_TransaccionesBll(dp.cdgimnasio);

			// On success, the promo update and payment log follow; on failure, the method throws
			// with IdTransaction 1.
			if (oTransactionBll.InsertTransaction(oTransaction, oTransaccionDetail))
			{
				if (oTransaccionDetail != null)
				{
					if ((oTransaccionDetail.det_strCodigoPromoActividad != null) && (oTransaccionDetail.det_strCodigoPromoActividad != ""))
					{
						validatePromotionalCodePromoUpdate(oTransaccionDetail.cdgimnasio, oTransaccionDetail.det_strCodigoPromoActividad, oTransaccionDetail.det_strIdentificacion);
					}
				}

				LogPagosBll logPago = new LogPagosBll();

				if (logPago.InsertLogPago(oTransaction.tran_strReferencia, oTransaction.cdgimnasio) != 1)
					logger.EscribirError("No se guardó el log de pago para la transacción" + oTransaction.tran_strReferencia.ToString());

				return true;
			}
			else
				throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + oTransaction.tran_intTransactionId);
		}

		/// <summary>
		/// Sends the welcome email after registration. It asks the wsMelleTia SOAP service whether
		/// the gym has a "Salud" menu, and if so embeds a medical survey link in the body.
		/// </summary>
		private static void enviarPlantillaRegistroExitoso(eDatosRegistro datosRegistro, gim_gimnasio gym, gim_sucursales suc)
		{
			EnvioMail envioMail = new EnvioMail();
			wsMelleTia.wsMelleTiaSoapClient proxy = new wsMelleTia.wsMelleTiaSoapClient();
			string applicationName = string.Empty;
			var strMedicalSurvey = string.Empty;
			bool exists = false;
			applicationName = "Salud";

			// gym.IdMelleTia is converted to int for the service call, so gym must be non-null and
			// that value must convert.
			exists = proxy.ConsultExistingMenu(Convert.ToInt32(gym.IdMelleTia), applicationName);

			GimnasiosBll bllGim = new GimnasiosBll(datosRegistro.cdgimnasio);

			bool requiredSurvey = bllGim.GetConfigurationRequiredSurvey(datosRegistro.cdgimnasio);

			if (exists == true)
			{
				var request = HttpContext.Current.Request;
				// The base address is the request's scheme, host and port (GetLeftPart with
				// Authority) followed by the application path, so the link points back to this
				// same deployment.
				var appUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();

				// The survey page receives the gym code, branch and client identification as query
				// parameters, taken from datosRegistro.
				var appSurvey = appUrl +
								"/Cliente/HistoriaClinica/MedicalSurvey.aspx?id=" + datosRegistro.cdgimnasio + "&idBranch=" +
								datosRegistro.idBranch + "&idClient=" + datosRegistro.identifiClient;

				// The link is inserted as raw HTML into the mail body, with the accented text
				// written as an HTML entity.
				strMedicalSurvey = "<a href=\"" + appSurvey.ToString().Trim() + "\">" + "click aqui en encuesta m&eacute;dica" + "</a>";
			}
			else
			{
				// Without the "Salud" menu, the body receives an empty string where the survey
				// link would go.
				strMedicalSurvey = string.Empty;
			}

			// The subject is the gym name followed by " - Registro Exitoso". The body greets the
			// client by first and last name, and the gym's own mail settings send it to
			// datosRegistro.mail.
			envioMail.Enviar_Correo_Desde_Gimnasio(datosRegistro.cdgimnasio, datosRegistro.mail, gym.gim_nombre_gimnasio + " - Registro Exitoso",
				envioMail.Body_Mail_Welcome(datosRegistro.nameClient + " " + datosRegistro.lastName, gym.gim_nombre_gimnasio, datosRegistro.mail, suc.suc_strNombre, datosRegistro.cdgimnasio,
				strMedicalSurvey));
		}

		#endregion

		#region "METODOS WEBMETHODS"

		/// <summary>
		/// The id arrives as text from the client and is converted with Convert.ToInt32: a null id
		/// becomes 0, and non-numeric text throws.
		/// </summary>
		[WebMethod]
		public static string GetContractGral(string id)
		{
			return getContractGralByGym(Convert.ToInt32(id));
		}

		/// <summary>
		/// Returns the branch for a gym and branch id, passing both through unchanged.
		/// </summary>
		[WebMethod]
		public static eListaSucuRest GetBranchByGymAndId(int cdGym, int idBranch)
		{
			return getBranchByGymAndId(cdGym, idBranch);
		}

		/// <summary>
		/// Returns plan pricing for the page. The promotional agreement path is used only when
		/// withCode is true and typeCode is 1. Admin cashing adjustments replace the result when
		/// they apply.
		/// </summary>
		[WebMethod]
		public static eListaValoresPlan GetPlanByGymAndId(int cdGym, int idPlan, int idBranch, bool withCode, int typeCode, string promotionalCode, bool renueve, string clientId)
		{
			eListaValoresPlan lista = new eListaValoresPlan();
			eListaValoresPlan listaFinal = new eListaValoresPlan();

			// Only typeCode 1 with withCode true goes through the agreement lookup, and in that
			// case the caller's renueve value is passed on as received.
			if ((withCode == true) && (typeCode == 1))
			{
				lista = getPlanByGymAndIdandBranchAndPromotionalCodeAggrement(cdGym, idPlan, idBranch, promotionalCode, renueve, clientId);
			}
			else
			{
				// On the plain path, the caller's renueve is replaced by cobrarInscripcion's
				// answer. When that answer is true, the registration fee is set to 0; for example,
				// a plan with an inscription value of 50 comes back with 0.
				lista = getPlanByGymAndId(cdGym, idPlan, idBranch);
				renueve = cobrarInscripcion(clientId, cdGym);
				if (renueve)
				{
					lista.valorinscripcion = 0;
				}
			}

			// Either a null result or a plan whose codigo is 0 counts as no active plan, and the
			// web method reports this by throwing.
			if ((lista == null) || (lista.codigo == 0))
			{
				throw new Exception("No se encontro plan activo");
			}

			// When the admin cashing check returns a list, that list wins; a null result means no
			// adjustment and the original list is returned.
			listaFinal = ValidateAdminCashingByPlan(idBranch, cdGym, clientId, lista);
			if (listaFinal != null)
			{
				return listaFinal;
			}

			return lista;
		}

		/// <summary>
		/// The page sends (cdgimnasio, idSucursal), but the helper takes them in the opposite
		/// order, branch first and gym second.
		/// </summary>
		[WebMethod]
		public static bool GetDataCommerce(int cdgimnasio, int idSucursal)
		{
			return getDataCommerce(idSucursal, cdgimnasio);
		}

		#endregion
	}
}
