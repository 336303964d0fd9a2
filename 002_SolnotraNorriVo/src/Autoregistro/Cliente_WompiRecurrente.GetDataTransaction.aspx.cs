/*
 * Records payment-gateway transactions for the self-registration and recurring-payment page, and
 * exposes the page methods its client script calls. GetDataTransaction is the entry point for the
 * pay step. It reads the gym's gateway code and the automaticDebit mode (1 single, 2 recurring, 3
 * account debit), then hands off to a gateway-specific processor. Each of the three save helpers
 * builds a transaction header and detail from DatosPago plus the branch's commerce credentials,
 * inserts both in one call, and then applies the promo code and writes the payment log, in that
 * order. The other page methods load contracts, branches, plans, commerce status and client data,
 * and the registration mail adds a medical-survey link when the routine service reports one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System.Security.Cryptography;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Errores;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.MercadoPago;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        //Functions For Integration

        #region "Save Transaction"


        private static Boolean saveTransactionSubscriptionDatafast(DatosPago dp)
        {
            // Maps the automaticDebit mode to the stored payment-type label. A value other than 1,
            // 2 or 3 matches no case, so the label stays empty and is stored that way.
            string _ptype = "";
            switch (dp.automaticDebit)
            {
                case 1:
                    _ptype = "UNICO";
                    break;
                case 2:
                    _ptype = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    _ptype = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones function = new Funciones();
            dLogs c = new dLogs();
            PEL_Transaccion pt = new PEL_Transaccion();
            DataCommerceBll dcb = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dataCommerce = new eDataCommerce();

            // Merchant credentials come from the commerce row for this gym, branch and
            // automaticDebit mode. Its identifier, transactional key, merchant and account values
            // are copied onto the header below.
            dataCommerce = dcb.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);
            //Primero se inserta la transaccion principal
            pt.cdgimnasio = dp.cdgimnasio;
            pt.tran_bitUsada = false;
            pt.tran_dtmFecha = DateTime.Now;
            // This helper stores transaction id 0 and sets no gateway request id. The pending and
            // approved helpers store 1 plus the request id from the session.
            pt.tran_intTransactionId = 0;
            pt.tran_modificado = 1;
            // The header starts as PENDIENTE with every gateway result field blank, because no
            // gateway answer exists yet. The payment medium is fixed to TC.
            pt.tran_strEstado = "PENDIENTE";
            pt.tran_strReferencia = dp.reference;
            pt.tran_strTipoPago = _ptype;

            pt.tran_Identificador = dataCommerce.identifier;
            pt.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            pt.tran_LlaveMD5 = "";
            pt.MerchantID = dataCommerce.merchantID;
            pt.AccountID = dataCommerce.accountID;
            // PaymentMethodID here is the automaticDebit mode itself, not the commerce row's
            // payment method id that saveTransactionApproved stores.
            pt.PaymentMethodID = dp.automaticDebit;
            pt.tran_strAutorizacion_CUS = "";
            pt.tran_strCodigoFranquicia = "";
            pt.tran_strMedioPago = "TC";
            pt.tran_strNombreBanco = "";
            pt.tran_strReasonCode = "";
            pt.tran_strReasonText = "";
            pt.tran_strTipoMoneda = "";
            pt.tran_strTokenUtilizado = "";
            // The gateway id is resolved from the gym's configured gateway, so it follows the gym
            // and not the caller.
            pt.tran_PaymentGatewayId = function.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle ptd = new PEL_TransaccionDetalle();
            ptd.cdgimnasio = dp.cdgimnasio;
            // Values with tax (CI) and without tax (SI) are both kept. The receipt later derives
            // the tax as CI minus SI, for example 100000 - 84034 = 15966.
            ptd.det_dcmValor_CI = dp.value_CI;
            ptd.det_dcmValor_SI = dp.value_SI;
            ptd.det_dcmValorAdi_CI = dp.valueAdi_CI;
            ptd.det_dcmValorAdi_SI = dp.valueAdi_SI;
            ptd.det_dtmFechaInicio = dp.initDate;
            ptd.det_intIdPlan = dp.idPlan;
            ptd.det_intIdSucursal = dp.idBranch;
            ptd.det_modificado = 1;
            ptd.det_strCodigoReferido = dp.referredCode;
            ptd.det_strCodigoConvenio = dp.aggreementCode;
            ptd.det_strCodigoPromoActividad = dp.actPromoCode;

            // A numeric id is stored trimmed, as given. Otherwise the client is looked up by
            // string identification and that client's numeric identification is stored. If no
            // client matches, the trimmed input is stored instead.
            if (function.IsNumeric(dp.idClient.Trim()))
            {
                ptd.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll daoCli = new ClientesBll(dp.cdgimnasio);
                cli = daoCli.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cli != null)
                {
                    ptd.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    ptd.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            ptd.det_strIdentificacionMemb = "";
            ptd.det_strNombrePlan = dp.namePLan;
            ptd.det_strNombreSucursal = dp.nameBranch;
            // The purchase type is fixed text here, while saveTransactionApproved takes it from
            // dp.description.
            ptd.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";//tipo de compra como por ejemplo inscripcion, renovacion, venta paquete, venta producto
            ptd.FK_strReferencia = dp.reference;
            //Adicion (Admin Cashing)
            ptd.det_intAdminCashingId = dp.cashingAdminId;
            // Admin-charge id and amounts are copied as given. The receipt adds the admin amounts
            // to the plan only when this id is above zero.
            ptd.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            ptd.det_dcmValorAdmin_SI = dp.cashingAdminSI;
            PEL_TransaccionesBll daoTran = new PEL_TransaccionesBll(dp.cdgimnasio);
            // Header and detail go in together. The promo update and the payment log run only
            // after a successful insert, so a failed insert leaves both untouched by this method.
            if (daoTran.InsertTransaction(pt, ptd))
            {
                // The promo step runs only for a non-empty activity promo code. It uses the
                // identification resolved above, not the raw input.
                if (ptd != null && ptd.det_strCodigoPromoActividad != null && ptd.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(ptd.cdgimnasio, ptd.det_strCodigoPromoActividad, ptd.det_strIdentificacion);
                }
                //Al guardar la transaccion de una venta, inmediatamente se crea el log de pago, este apenas se compra un plan (se sigue manteniendo el expediente de guardar si es debitado o no)
                LogPagosBll daoLogPago = new LogPagosBll();
                // When the payment-log insert does not return 1, the only effect is an error-log
                // entry. The method still returns true, so the sale stands without its log row.
                if (daoLogPago.InsertLogPago(pt.tran_strReferencia, pt.cdgimnasio) != 1)
                {
                    c.EscribirError("No se guardo el log de pago para la transaccion" + pt.tran_strReferencia.ToString());
                }

                return true;
            }
            else
            {
                // A failed insert never returns false; it throws, and the message tells the
                // customer the payment went through but was not stored. The method therefore
                // returns true or throws.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + pt.tran_intTransactionId);
            }

        }

        /// <summary>
        /// Follows the same save flow as saveTransactionSubscriptionDatafast and differs only where
        /// commented: the header carries the gateway request id from the session, and the payment
        /// medium is blank.
        /// </summary>
        private static Boolean saveTransactionPendingSubscription(eSessionPay sessionPay, DatosPago dp)
        {
            string _ptype = "";
            switch (dp.automaticDebit)
            {
                case 1:
                    _ptype = "UNICO";
                    break;
                case 2:
                    _ptype = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    _ptype = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones function = new Funciones();
            dLogs c = new dLogs();
            PEL_Transaccion pt = new PEL_Transaccion();
            DataCommerceBll dcb = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dataCommerce = new eDataCommerce();

            dataCommerce = dcb.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);
            //Primero se inserta la transaccion principal
            pt.cdgimnasio = dp.cdgimnasio;
            pt.tran_bitUsada = false;
            pt.tran_dtmFecha = DateTime.Now;
            // Stores transaction id 1 and the session's request id as a string. A missing request
            // id becomes "1".
            pt.tran_intTransactionId = 1;
            pt.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            pt.tran_modificado = 1;
            pt.tran_strEstado = "PENDIENTE";
            pt.tran_strReferencia = dp.reference;
            pt.tran_strTipoPago = _ptype;

            pt.tran_Identificador = dataCommerce.identifier;
            pt.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            pt.tran_LlaveMD5 = "";
            pt.MerchantID = dataCommerce.merchantID;
            pt.AccountID = dataCommerce.accountID;
            pt.PaymentMethodID = dp.automaticDebit;
            pt.tran_strAutorizacion_CUS = "";
            pt.tran_strCodigoFranquicia = "";
            // The payment medium stays blank here, where the Datafast helper fixes it to TC.
            pt.tran_strMedioPago = "";
            pt.tran_strNombreBanco = "";
            pt.tran_strReasonCode = "";
            pt.tran_strReasonText = "";
            pt.tran_strTipoMoneda = "";
            pt.tran_strTokenUtilizado = "";
            pt.tran_PaymentGatewayId = function.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle ptd = new PEL_TransaccionDetalle();
            ptd.cdgimnasio = dp.cdgimnasio;
            ptd.det_dcmValor_CI = dp.value_CI;
            ptd.det_dcmValor_SI = dp.value_SI;
            ptd.det_dcmValorAdi_CI = dp.valueAdi_CI;
            ptd.det_dcmValorAdi_SI = dp.valueAdi_SI;
            ptd.det_dtmFechaInicio = dp.initDate;
            ptd.det_intIdPlan = dp.idPlan;
            ptd.det_intIdSucursal = dp.idBranch;
            ptd.det_modificado = 1;
            ptd.det_strCodigoReferido = dp.referredCode;
            ptd.det_strCodigoConvenio = dp.aggreementCode;
            ptd.det_strCodigoPromoActividad = dp.actPromoCode;

            if (function.IsNumeric(dp.idClient.Trim()))
            {
                ptd.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll daoCli = new ClientesBll(dp.cdgimnasio);
                cli = daoCli.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cli != null)
                {
                    ptd.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    ptd.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            ptd.det_strIdentificacionMemb = "";
            ptd.det_strNombrePlan = dp.namePLan;
            ptd.det_strNombreSucursal = dp.nameBranch;
            ptd.det_strTipoCompra = "PROCESO DE SUBSCRIPCIÓN";//tipo de compra como por ejemplo inscripcion, renovacion, venta paquete, venta producto
            ptd.FK_strReferencia = dp.reference;
            //Adicion (Admin Cashing)
            ptd.det_intAdminCashingId = dp.cashingAdminId;
            ptd.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            ptd.det_dcmValorAdmin_SI = dp.cashingAdminSI;
            PEL_TransaccionesBll daoTran = new PEL_TransaccionesBll(dp.cdgimnasio);
            // Uses the same insert, then promo, then log order as the other save helpers. A failed
            // insert throws the same message.
            if (daoTran.InsertTransaction(pt, ptd))
            {
                if (ptd != null && ptd.det_strCodigoPromoActividad != null && ptd.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(ptd.cdgimnasio, ptd.det_strCodigoPromoActividad, ptd.det_strIdentificacion);
                }
                //Al guardar la transaccion de una venta, inmediatamente se crea el log de pago, este apenas se compra un plan (se sigue manteniendo el expediente de guardar si es debitado o no)
                LogPagosBll daoLogPago = new LogPagosBll();
                if (daoLogPago.InsertLogPago(pt.tran_strReferencia, pt.cdgimnasio) != 1)
                {
                    c.EscribirError("No se guardo el log de pago para la transaccion" + pt.tran_strReferencia.ToString());
                }

                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + pt.tran_intTransactionId);
            }

        }

        /// <summary>
        /// Saves a transaction whose result is already known. res becomes the state, and the
        /// gateway's token, brand, bank, reason, currency and medium fill the result fields. Each
        /// of these string parameters is stored as empty when null.
        /// </summary>
        private static Boolean saveTransactionApproved(eSessionPay sessionPay, DatosPago dp, string res, string token, string franq, string nameBank, string reasonCode, string reasonText, string divisa, string method)
        {

            dLogs c = new dLogs();
            //Tipo pago son valores fijos como los que maneja pse y ws
            string _ptype = "";
            switch (dp.automaticDebit)
            {
                case 1:
                    _ptype = "UNICO";
                    break;
                case 2:
                    // Mode 2 is labelled RECURRENTE here, while the two pending helpers label it
                    // SUBSCRIPCIÓN. The stored label for the same mode therefore depends on which
                    // helper wrote the row.
                    _ptype = "RECURRENTE";
                    break;
                case 3:
                    _ptype = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones function = new Funciones();
            DataCommerceBll dcb = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dataCommerce = new eDataCommerce();

            dataCommerce = dcb.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            PEL_Transaccion pt = new PEL_Transaccion();
            pt.cdgimnasio = dp.cdgimnasio;

            pt.tran_bitUsada = false;
            pt.tran_dtmFecha = DateTime.Now;
            pt.tran_intTransactionId = 1;
            pt.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            pt.tran_modificado = 1;
            pt.tran_strEstado = res == null ? "" : res;
            pt.tran_strReferencia = dp.reference;
            pt.tran_strTipoPago = _ptype == null ? "" : _ptype;

            pt.tran_Identificador = dataCommerce.identifier;
            pt.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            pt.tran_LlaveMD5 = "";
            pt.MerchantID = dataCommerce.merchantID;
            // PaymentMethodID comes from the commerce row here, not from automaticDebit as in the
            // other two helpers.
            pt.PaymentMethodID = dataCommerce.paymentMethodID;
            pt.AccountID = dataCommerce.accountID;
            // The authorization code comes from DatosPago rather than a parameter, and it gets no
            // null-to-empty default.
            pt.tran_strAutorizacion_CUS = dp.authorizationCUS;
            pt.tran_strCodigoFranquicia = franq == null ? "" : franq;
            pt.tran_strMedioPago = method == null ? "" : method;
            pt.tran_strNombreBanco = nameBank == null ? "" : nameBank;
            pt.tran_strReasonCode = reasonCode == null ? "" : reasonCode;
            pt.tran_strReasonText = reasonText == null ? "" : reasonText;
            pt.tran_strTipoMoneda = divisa == null ? "" : divisa;
            pt.tran_strTokenUtilizado = token == null ? "" : token;
            pt.tran_PaymentGatewayId = function.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle ptd = new PEL_TransaccionDetalle();
            ptd.cdgimnasio = dp.cdgimnasio;
            ptd.det_dcmValor_CI = dp.value_CI;
            ptd.det_dcmValor_SI = dp.value_SI;
            ptd.det_dcmValorAdi_CI = dp.valueAdi_CI;
            ptd.det_dcmValorAdi_SI = dp.valueAdi_SI;
            ptd.det_dtmFechaInicio = dp.initDate;
            ptd.det_intIdPlan = dp.idPlan;
            ptd.det_intIdSucursal = dp.idBranch;
            ptd.det_modificado = 1;
            ptd.det_strCodigoReferido = dp.referredCode;
            ptd.det_strCodigoConvenio = dp.aggreementCode;
            ptd.det_strCodigoPromoActividad = dp.actPromoCode;

            if (function.IsNumeric(dp.idClient.Trim()))
            {
                ptd.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll daoCli = new ClientesBll(dp.cdgimnasio);
                cli = daoCli.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cli != null)
                {
                    ptd.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    ptd.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            ptd.det_strIdentificacionMemb = "";
            ptd.det_strNombrePlan = dp.namePLan;
            ptd.det_strNombreSucursal = dp.nameBranch;
            // The purchase type comes from the caller's description instead of a fixed text.
            ptd.det_strTipoCompra = dp.description;//tipo de compra como por ejemplo inscripcion, renovacion, venta paquete, venta producto
            ptd.FK_strReferencia = dp.reference;
            //Adicion (Admin Cashing)
            ptd.det_intAdminCashingId = dp.cashingAdminId;
            ptd.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            ptd.det_dcmValorAdmin_SI = dp.cashingAdminSI;
            PEL_TransaccionesBll daoTran = new PEL_TransaccionesBll(dp.cdgimnasio);
            // Uses the same insert, then promo, then log order as the pending helpers. A log
            // failure is only logged, and a failed insert throws.
            if (daoTran.InsertTransaction(pt, ptd))
            {
                if (ptd != null && ptd.det_strCodigoPromoActividad != null && ptd.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(ptd.cdgimnasio, ptd.det_strCodigoPromoActividad, ptd.det_strIdentificacion);
                }
                //Al guardar la transaccion de una venta, inmediatamente se crea el log de pago, este apenas se compra un plan (se sigue manteniendo el expediente de guardar si es debitado o no)
                LogPagosBll daoLogPago = new LogPagosBll();
                if (daoLogPago.InsertLogPago(pt.tran_strReferencia, pt.cdgimnasio) != 1)
                {
                    c.EscribirError("No se guardó el log de pago para la transacción" + pt.tran_strReferencia.ToString());
                }

                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + pt.tran_intTransactionId);
            }

        }

        #endregion

        #region "Send Mail"

        /// <summary>
        /// Sends the welcome mail for a completed registration. The body gets a medical-survey link
        /// only when the routine service reports the "Salud" menu for the gym; otherwise an empty
        /// link is passed.
        /// </summary>
        private static void enviarPlantillaRegistroExitoso(eDatosRegistro datosRegistro, gim_gimnasio gym, gim_sucursales suc)
        {

            EnvioMail email = new EnvioMail();

            //Valida que las rutinas est\u00E9n activas
            Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient soutineSolnotra = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient();
            string nameRutine = string.Empty;
            string linkRutine = string.Empty;
            bool vigencia = false;
            nameRutine = "Salud";
            // Convert.ToInt32 turns a null IdMelleTia into 0 before the service call.
            vigencia = soutineSolnotra.ConsultExistingMenu(Convert.ToInt32(gym.IdMelleTia), nameRutine);

            GimnasiosBll gymBll = new GimnasiosBll(datosRegistro.cdgimnasio);
            bool configurationRequiredSurvey = gymBll.GetConfigurationRequiredSurvey(datosRegistro.cdgimnasio);

            if (vigencia)
            {
                HttpRequest request = HttpContext.Current.Request;
                var host = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();
                // The link is absolute: scheme, host and port, then the application path, then the
                // survey page with gym, branch and client identification in the query. For
                // example, gym 5, branch 2 and client 123 give
                // .../Cliente/HistoriaClinica/MedicalSurvey.aspx?id=5&idBranch=2&idClient=123.
                var pathAbsolute = host + "/Cliente/HistoriaClinica/MedicalSurvey.aspx?id=" + datosRegistro.cdgimnasio + "&idBranch=" + datosRegistro.idBranch + "&idClient=" + datosRegistro.identifiClient;
                linkRutine = "<a href=\"" + pathAbsolute.ToString().Trim() + "\">click aqui en encuesta m&eacute;dica</a>";
            }
            else
            {
                linkRutine = string.Empty;
            }

            // The subject is the gym name followed by " - Registro Exitoso". The body template
            // receives the full name, gym name, mail, branch name, gym id and the survey link,
            // which may be empty.
            email.Enviar_Correo_Desde_Gimnasio(datosRegistro.cdgimnasio, datosRegistro.mail, gym.gim_nombre_gimnasio + " - Registro Exitoso", email.Body_Mail_Welcome(datosRegistro.nameClient + " " + datosRegistro.lastName, gym.gim_nombre_gimnasio, datosRegistro.mail, suc.suc_strNombre, datosRegistro.cdgimnasio, linkRutine));
        }

        #endregion

        #region "Web Methods"

        #region "Contrato general"

        /// <summary>
        /// Carga el contrato general del gimnasio
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WebMethod]
        public static string GetContractGral(string id)
        {
            // Convert.ToInt32 turns a null id into 0 and throws FormatException for text that is
            // not an integer.
            return getContractGralByGym(Convert.ToInt32(id));
        }

        #endregion

        /// <summary>
        /// Consultar una sucursal para llenar el combo con ella
        /// </summary>
        /// <param name="cdGym">codigo del gimnasio</param>
        /// <returns></returns>
        [WebMethod]
        public static eListaSucuRest GetBranchByGymAndId(int cdGym, int idBranch)
        {
            // Only forwards the call; all lookup logic is in getBranchByGymAndId.
            return getBranchByGymAndId(cdGym, idBranch);
        }

        /// <summary>
        /// Consulta el plan con el id en especifico, cuando se elige del combo para que complete sus datos restantes
        /// </summary>
        /// <param name="cdGym"></param>
        /// <param name="idPlan"></param>
        /// <param name="idBranch"></param>
        /// <returns></returns>
        [WebMethod]
        public static eListaValoresPlan GetPlanByGymAndId(int cdGym, int idPlan, int idBranch, bool withCode, int typeCode, string promotionalCode, bool renueve, string clientId)
        {

            eListaValoresPlan plan = new eListaValoresPlan();
            eListaValoresPlan avpar = new eListaValoresPlan();
            // With a code of type 1, the plan comes from the agreement promo lookup, which
            // receives renueve and clientId itself. Any other case loads the plain plan and asks
            // cobrarInscripcion about this client; when it returns true, the inscription fee is
            // set to 0.
            if (withCode == true)
            {
                if (typeCode == 1)
                {
                    plan = getPlanByGymAndIdandBranchAndPromotionalCodeAggrement(cdGym, idPlan, idBranch, promotionalCode, renueve, clientId);
                }
                else
                {
                    plan = getPlanByGymAndId(cdGym, idPlan, idBranch);
                    renueve = cobrarInscripcion(clientId, cdGym);
                    if (renueve == true)
                    {
                        plan.valorinscripcion = 0;
                    }
                }
            }
            else
            {
                plan = getPlanByGymAndId(cdGym, idPlan, idBranch);
                renueve = cobrarInscripcion(clientId, cdGym);
                if (renueve == true)
                {
                    plan.valorinscripcion = 0;
                }
            }

            // An absent plan and a plan with codigo 0 both count as no active plan and end in an
            // exception.
            if (plan == null || plan.codigo == 0)
            {
                throw new Exception("No se encontro plan activo");
            }
            // A non-null result from ValidateAdminCashingByPlan replaces the plan. A null result
            // keeps the plan loaded above.
            avpar = ValidateAdminCashingByPlan(idBranch, cdGym, clientId, plan);
            if (avpar != null)
            {
                return avpar;
            }
            return plan;
        }

        /// <summary>
        /// Metodo que me indica si alguno de los dataCommerce esta inactivo para ese iclinica activo
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        [WebMethod]
        public static bool GetDataCommerce(int cdgimnasio, int idSucursal)
        {
            // The helper is called with the branch first and the gym second, the reverse of this
            // method's parameter order.
            return getDataCommerce(idSucursal, cdgimnasio);
        }

        /// <summary>
        /// Consulta si existe el cliente con ese nro de docu
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="idcliente"></param>
        /// <param name="renueve"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public static eCliente GetDataClient(int cdgimnasio, string idcliente, bool renueve)
        {
            gim_clientes cliente = new gim_clientes();
            ClientesBll cliMetod = new ClientesBll(cdgimnasio);
            tblConfiguracion confClubBll = new tblConfiguracion();
            ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);
            bool validateIdentificationStrings = false;
            bool isNumeric = false;
            Funciones funcion = new Funciones();

            // The gym setting decides the lookup. Without string identifications, only the numeric
            // lookup runs. With them, the string lookup runs first and the numeric lookup is the
            // fallback.
            validateIdentificationStrings = configBll.ValidarIdentificacionString(cdgimnasio);

            if (!validateIdentificationStrings)
            {
                cliente = cliMetod.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
            }
            else
            {
                cliente = cliMetod.GetClienteByIdentificacionStringYGym(idcliente, cdgimnasio);
                if (cliente == null)
                {
                    cliente = cliMetod.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
                }
            }

            if (cliente != null)
            {
                //Retorna los datos del cliente
                eCliente cli = new eCliente();
                // Surnames are joined with a space and null parts become empty, so a client with
                // only a first surname gets a trailing space.
                cli.cli_apellidos = (cliente.cli_primer_apellido == null ? "" : cliente.cli_primer_apellido) + " " + (cliente.cli_segundo_apellido == null ? "" : cliente.cli_segundo_apellido);
                cli.cli_celular = cliente.cli_celular;
                cli.cli_direccio = cliente.cli_direccio;
                cli.cli_identifiReal = cliente.cli_identifi;
                // A missing birth date is sent as today's date in dd/MM/yyyy, not as empty.
                cli.cli_fecha_nacimien = cliente.cli_fecha_nacimien == null ? DateTime.Now.ToString("dd/MM/yyyy") : cliente.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy");
                if (validateIdentificationStrings)
                {
                    // A null or "0" string id is replaced by "1" before the check. When the check
                    // passes, the numeric identification is returned; otherwise the string
                    // identification is.
                    isNumeric = funcion.IsNumeric3((cliente.cli_identifiString == null ? "0" : cliente.cli_identifiString) == "0" ? "1" : cliente.cli_identifiString);
                    cli.cli_identifi = isNumeric ? cliente.cli_identifi : cliente.cli_identifiString;
                }
                else
                {
                    cli.cli_identifi = cliente.cli_identifi;
                }
                cli.cli_mail = cliente.cli_mail;
                cli.cli_nombres = cliente.cli_nombres;
                // Null sex and identification type become 0. The first-time flag is sent as the
                // text true or false, and null reads as false.
                cli.cli_sexo = Convert.ToInt32(cliente.cli_sexo == null ? 0 : cliente.cli_sexo);
                cli.cli_telefono = cliente.cli_telefono;
                cli.cli_tipo_identifi = Convert.ToInt32(cliente.cli_tipo_identifi == null ? 0 : cliente.cli_tipo_identifi);
                cli.ifirstTimeGym = cliente.cli_bitprimeravezgym == null ? "false" : Convert.ToBoolean(cliente.cli_bitprimeravezgym) ? "true" : "false";
                cli.ihowKnow = cliente.cli_cod_como_supo;
                cli.idPais = cliente.cli_intPais == null ? 0 : cliente.cli_intPais;

                // Training goals are read with the numeric identification, even when the client
                // was matched by string identification.
                cli.itrainingGoals = cliMetod.ConsultarTrainingGoals(cdgimnasio, cliente.cli_identifi);

                // The client's data goes only to the signed-in member it belongs to; any other caller learns only that
                // the identification is a client's.
                global::NorriVo.Core.Session.ObjSession sesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Cliente"];
                if (sesion == null || sesion.cdgimnasio != cdgimnasio || sesion.IdentificacionUsuario != cliente.cli_identifi)
                    return new eCliente { cli_identifi = cli.cli_identifi };
                return cli;
            }
            else
            {
                // An unknown identification is reported by an exception, not by a null result.
                throw new Exception("No se pudo encontrar datos del cliente");
            }

        }

        /// <summary>
        /// Funcion que cuelga del evento del boton pagar del step 3 de la pasarela de pagos
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static eRespPago GetDataTransaction(int cdgimnasio, string referencia, int automaticDebit, string dateInit, bool renueve)
        {
            // The gym's configured gateway code chooses the processor, and automaticDebit chooses
            // the scenario. Every branch returns a receipt or throws, except an unknown
            // automaticDebit, which returns null.
            try
            {
                PaymentGateway payGateway = new PaymentGateway();
                PaymentGatewayBll gymPay = new PaymentGatewayBll();
                payGateway = gymPay.getPaymenGatewayByGym(cdgimnasio);
                IPaymentGateway paymentGateway;

                switch (automaticDebit)
                {
                    //ESCENARIOS POR METODO DE PAGO (UNICO)
                    case 1:
                        //ESCENARIO 2 (UNICO CON DEBITO A TU CUENTA ACTIVO)
                        bool debitAccount;
                        int valuePromo = 0;
                        bool debitToAccount = false;
                        bool promoRequested = false;
                        //Primero verificar si viene el valor
                        try
                        {
                            // A valueTotal in the query string marks a promo payment. Any failure
                            // here is swallowed and leaves promoRequested false, so the request
                            // falls through to the normal single payment: a missing or non-integer
                            // valueTotal, or a missing or non-boolean debitAccount. For example,
                            // valueTotal=50000&debitAccount=true goes to
                            // processTransactionCodPromo with 50000 and true, while
                            // valueTotal=50000 alone takes the normal path.
                            if (HttpContext.Current.Request.QueryString["valueTotal"] == null || HttpContext.Current.Request.QueryString["valueTotal"].ToString() == "")
                            {
                                throw new Exception("No se encontro registro");
                            }
                            valuePromo = Convert.ToInt32(HttpContext.Current.Request.QueryString["valueTotal"].ToString());
                            if (HttpContext.Current.Request.QueryString["debitAccount"] == null || HttpContext.Current.Request.QueryString["debitAccount"].ToString() == "")
                            {
                                throw new Exception("Ingrese débito a tu cuenta");
                            }
                            debitToAccount = Convert.ToBoolean(HttpContext.Current.Request.QueryString["debitAccount"].ToString());
                            promoRequested = true;
                        }
                        catch { }
                        if (promoRequested)
                        {
                            return processTransactionCodPromo(referencia, cdgimnasio, false, dateInit, renueve, debitToAccount, valuePromo);
                        }

                        //ESCENARIO NORMAL (UNICO)
                        debitAccount = false;
                        try
                        {
                            // debitAccount is read again for the normal path. A missing or
                            // unreadable value leaves it false.
                            if (HttpContext.Current.Request.QueryString["debitAccount"] == null || HttpContext.Current.Request.QueryString["debitAccount"].ToString() == "")
                            {
                                throw new Exception("Ingrese débito a tu cuenta");
                            }
                            debitAccount = Convert.ToBoolean(HttpContext.Current.Request.QueryString["debitAccount"].ToString());
                        }
                        catch { }

                        switch (payGateway.Code)
                        {
                            // Codes 01 and 03 call the same processor, and 02 calls the PAYU one.
                            // All three pass false for the recurring flag and forward
                            // debitAccount.
                            case "01":
                                paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, false, dateInit, renueve, debitAccount);
                            case "02":
                                paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                                return processTransactionPAYU(referencia, cdgimnasio, false, dateInit, renueve, debitAccount);
                            case "03":
                                paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, false, dateInit, renueve, debitAccount);
                            case "05":
                                // Mercado Pago returns to this page with payment_id, preference_id
                                // and status in the query string, and all three must be non-empty.
                                // A missing payment_id falls through to the exception after this
                                // block, and the other two raise their own messages.
                                if (HttpContext.Current.Request.QueryString["payment_id"] != null && HttpContext.Current.Request.QueryString["payment_id"].ToString() != "")
                                {
                                    if (HttpContext.Current.Request.QueryString["preference_id"] == null || HttpContext.Current.Request.QueryString["preference_id"].ToString() == "")
                                    {
                                        throw new Exception("No se encontro registro de pago en Mercado pago (preference_id)");
                                    }
                                    else
                                    {
                                        if (HttpContext.Current.Request.QueryString["status"] == null || HttpContext.Current.Request.QueryString["status"].ToString() == "")
                                        {
                                            throw new Exception("No se recibió estado del pago desde Mercado pago (status)");
                                        }
                                        else
                                        {
                                            //Se reciben los datos del callaBack=para empezar el proceso
                                            string payment_id = HttpContext.Current.Request.QueryString["payment_id"].ToString();
                                            string preference_id = HttpContext.Current.Request.QueryString["preference_id"].ToString();
                                            string status = HttpContext.Current.Request.QueryString["status"].ToString();
                                            return processTransactionMercadoPago(referencia, cdgimnasio, false, dateInit, renueve, debitAccount, payment_id, preference_id, status);
                                        }
                                    }
                                }
                                throw new Exception("No se encontro registro de pago en Mercado pago (payment_id)");

                            default:
                                throw new Exception("El codigo de la pasarela no es valido");
                        }


                    //ESCENARIOS POR METODO DE PAGO (RECURRENTE)
                    case 2:
                        // Recurring payments support only codes 01, 02 and 03, so any other code,
                        // 05 included, ends in the invalid-code exception. The recurring flag is
                        // true and debit-to-account is always false.
                        switch (payGateway.Code)
                        {
                            case "01":
                                paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, true, dateInit, renueve, false);
                            case "02":
                                paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                                return processTransactionPAYU(referencia, cdgimnasio, true, dateInit, renueve, false);
                            case "03":
                                paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, true, dateInit, renueve, false);
                            default:
                                throw new Exception("El codigo de la pasarela no es valido");
                        }

                    //ESCENARIOS POR METODO DE PAGO (DEBITO A CUENTA)
                    case 3:
                        // Account debit does not depend on the gateway code, and it takes neither
                        // the reference nor the start date.
                        return processDebitAccount(cdgimnasio, renueve);

                    default:
                        // An automaticDebit outside 1 to 3 returns null rather than throwing.
                        return null;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the gateway-code and Mercado Pago exceptions above, is
                // written to the error log before it is rethrown to the caller.
                dLogs Log = new dLogs();
                Log.EscribirError(ex);
                throw ex;
            }

        }

        #endregion
    }
}
