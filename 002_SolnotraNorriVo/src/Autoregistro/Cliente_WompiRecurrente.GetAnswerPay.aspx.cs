/*
 * Builds the eRespPago receipt model shown to a customer after a payment attempt, in three
 * variants that fill the same fields. The first judges the outcome by the first payment's status
 * in a gateway response. The second takes the status as a plain string. The third judges by the
 * subscription status in a gateway response. Each variant loads the gym named by the transaction
 * detail, picks the branch currency symbol, and maps the status to a headline, a message and a
 * button flag. It then copies amounts, franchise name, client, branch, start date and redirect
 * URLs into the model. Only the string variant writes to the database, marking failed and rejected
 * transactions as used, and all three read the current HttpContext, so they must run inside a web
 * request.
 */
using System;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Genera el modelo final hacia la vista de los pagos realizados
        /// a partir del resultado recibido en el parametro tI
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerPay(
            AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay tI,
            global::NorriVo.Core.DAL.PEL_Transaccion Tran,
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet,
            global::NorriVo.Core.DAL.gim_clientes cli,
            bool renueve)
        {
            // Everything shown to the customer is read from the transaction, detail and client
            // objects the caller passes in, plus the gym loaded from the detail's gym id. The gym
            // record is dereferenced later with no null check, so the detail must point at an
            // existing gym.
            Errores.dLogs log = new Errores.dLogs();
            global::NorriVo.Core.Entidades.eRespPago resultado = new global::NorriVo.Core.Entidades.eRespPago();
            AppCode.Funciones Utilidades = new AppCode.Funciones();
            global::NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new global::NorriVo.Core.BLL.GimnasioBll();
            global::NorriVo.Core.DAL.gim_gimnasio gim = gimnasioBLL.GetGymById(TranDet.cdgimnasio);

            // Consultando parametros de la venta
            string divisaAplicada = "$";
            global::NorriVo.Core.BLL.SucursalesBll Suc = new global::NorriVo.Core.BLL.SucursalesBll();
            System.Data.DataTable datDiv = Suc.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            // The currency lookup is keyed by the detail's gym and branch ids, and only the first
            // row is read. The symbol falls back to "$" when the query returns null, returns no
            // rows, or returns an empty symbol. A DBNull symbol also counts as empty, because its
            // ToString is the empty string.
            if (datDiv != null && datDiv.Rows.Count > 0 && datDiv.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisaAplicada = datDiv.Rows[0]["div_strSimbolo"].ToString();
            }

            // Reads the status of the first payment only, so the payment array must hold at least
            // one element or this indexing throws. Failed and rejected set boton to "1", while
            // approved and pending set it to "0". Any other status leaves ResultadoTran,
            // MensajeNuevo and boton unset.
            switch (tI.payment[0].status.status)
            {
                case "FAILED":
                    resultado.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    resultado.MensajeNuevo = "Su pago ha sido fallido";
                    resultado.boton = "1";
                    break;
                case "APPROVED":
                    resultado.ResultadoTran = "TRANSACCIÓN APROBADA";
                    resultado.MensajeNuevo = "Su pago ha sido realizado con éxito";
                    resultado.boton = "0";
                    break;
                case "REJECTED":
                    resultado.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    resultado.MensajeNuevo = "Su pago ha sido rechazado";
                    resultado.boton = "1";
                    break;
                case "PENDING":
                    resultado.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    resultado.MensajeNuevo = "Su pago se encuentra pendiente";
                    resultado.boton = "0";
                    // The long pending notice is added only when the stored transaction state is
                    // exactly "PENDIENTE", using an ordinal, case-sensitive comparison. A gateway
                    // PENDING against any other stored state yields just the short message. The
                    // notice embeds the purchase reference, the gym's phone and mail, and the
                    // stored transaction id for support queries.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string strPendiente = Tran.tran_intTransactionId.ToString();
                        resultado.MensajePendiente = "En este momento su compra # \"" + TranDet.FK_strReferencia + "\"";
                        resultado.MensajePendiente += " presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        resultado.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        resultado.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        resultado.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        resultado.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + strPendiente;
                    }
                    break;
                default:
                    break;
            }

            resultado.IdGym = gim.cdgimnasio.ToString();
            resultado.Nit = gim.gim_nit;
            resultado.RazonSocial = gim.gim_razon_social;

            // Valor is the tax-inclusive (CI) amount, and IVA is the gap between the inclusive and
            // exclusive (SI) amounts. For example, CI 119000 and SI 100000 give IVA 19000. In
            // either branch only the product values are read, and the admin fee fields are not
            // used here, unlike the subscription variant.
            decimal Valor = 0;
            decimal IVA = 0;
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                Valor = Convert.ToDecimal(TranDet.det_dcmValor_CI);
                IVA = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
            }
            else
            {
                Valor = TranDet.det_dcmValor_CI;
                IVA = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // N2 formats with two decimals and the current culture's separators, and the currency
            // symbol is prefixed. Under an English culture with the default symbol, 119000 becomes
            // "$119,000.00".
            resultado.Valor = divisaAplicada + Valor.ToString("N2");
            resultado.Iva = divisaAplicada + IVA.ToString("N2");
            // The date uses the current culture's default DateTime format, so the shown text
            // depends on the server's culture settings.
            resultado.Fecha = Tran.tran_dtmFecha.ToString();
            // Maps the stored franchise codes to display names, and code pairs sharing a case get
            // the same name. Any code not listed is shown as it is stored. A null code also
            // reaches the default branch, leaving Franquicia null.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    resultado.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    resultado.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    resultado.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    resultado.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    resultado.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    resultado.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    resultado.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    resultado.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    resultado.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    resultado.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    resultado.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    resultado.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    resultado.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    resultado.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    resultado.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    resultado.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    resultado.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    resultado.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            resultado.Banco = Tran.tran_strNombreBanco;
            resultado.Descripcion = TranDet.det_strTipoCompra;
            resultado.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            // Prefers the receipt of the first payment in the gateway response. If reading it
            // throws, the stored transaction id is used instead. A receipt that is merely null is
            // kept as null.
            try { resultado.Recibo = tI.payment[0].receipt; } catch { resultado.Recibo = Tran.tran_intTransactionId.ToString(); }
            resultado.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the peer connected to the server for the current
            // request.
            resultado.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            resultado.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // Null name parts concatenate as empty strings, so a missing second surname leaves a
            // trailing space.
            resultado.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            resultado.Correo = cli.cli_mail;
            // The contact line is built from the same gym phone and mail used in the pending
            // notice.
            resultado.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            resultado.MedioPago = Tran.tran_strMedioPago;
            resultado.Plan = TranDet.det_strNombrePlan;
            resultado.Sucursal = TranDet.det_strNombreSucursal;

            // The pre-opening check uses the branch id from the detail but the gym id from the
            // client record. While the branch is pre-opening, a fixed text replaces the start
            // date. Otherwise the start date uses the long date pattern of the current culture.
            if (Utilidades.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                resultado.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                resultado.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            if (renueve)
            {
                resultado.PageRedirectBegin = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
                resultado.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }
            else
            {
                resultado.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
                resultado.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }

            // The model is returned even when the status matched no case, so callers cannot rely
            // on ResultadoTran being set.
            return resultado;
        }
        /// <summary>
        /// Obtiene el resultado de los pagos a partir del estado recibido en tI
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerPetition(
            string tI,
            global::NorriVo.Core.DAL.PEL_Transaccion Tran,
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet,
            global::NorriVo.Core.DAL.gim_clientes cli,
            bool renueve)
        {
            // Produces the same model as getAnswerPay, but the status arrives as a string and no
            // receipt is read from a gateway response. Failed and rejected outcomes change and
            // save the Tran object passed in, so the caller also sees the new state afterwards.
            Errores.dLogs log = new Errores.dLogs();
            global::NorriVo.Core.Entidades.eRespPago resultado = new global::NorriVo.Core.Entidades.eRespPago();
            AppCode.Funciones Utilidades = new AppCode.Funciones();
            global::NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new global::NorriVo.Core.BLL.GimnasioBll();
            global::NorriVo.Core.DAL.gim_gimnasio gim = gimnasioBLL.GetGymById(TranDet.cdgimnasio);
            // The transactions BLL is used only by the failed and rejected branches, which save
            // Tran.
            global::NorriVo.Core.BLL.PEL_TransaccionesBll transaccionesBll = new global::NorriVo.Core.BLL.PEL_TransaccionesBll();

            string divisaAplicada = "$";
            global::NorriVo.Core.BLL.SucursalesBll Suc = new global::NorriVo.Core.BLL.SucursalesBll();
            // Applies the same currency lookup and "$" fallback as getAnswerPay, keyed by the
            // detail's gym and branch.
            System.Data.DataTable datDiv = Suc.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (datDiv != null && datDiv.Rows.Count > 0 && datDiv.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisaAplicada = datDiv.Rows[0]["div_strSimbolo"].ToString();
            }

            // There is no default branch here. An unrecognised string still leaves the headline,
            // message and button flag unset and persists nothing.
            switch (tI)
            {
                case "FAILED":
                    resultado.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    resultado.MensajeNuevo = "Su pago ha sido fallido";
                    resultado.boton = "1";

                    // Sets the state to "FALLIDA" and flags the transaction as used before saving
                    // it through UpdateTransaccion. Approved and pending outcomes are not written
                    // back by this method.
                    Tran.tran_strEstado = "FALLIDA";
                    Tran.tran_bitUsada = true;
                    transaccionesBll.UpdateTransaccion(Tran);
                    break;
                case "APPROVED":
                    resultado.ResultadoTran = "TRANSACCIÓN APROBADA";
                    resultado.MensajeNuevo = "Su pago ha sido realizado con éxito";
                    resultado.boton = "0";
                    break;
                case "REJECTED":
                    resultado.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    resultado.MensajeNuevo = "Su pago ha sido rechazado";
                    resultado.boton = "1";

                    // Performs the same write-back as the failed case, using the state
                    // "RECHAZADA".
                    Tran.tran_strEstado = "RECHAZADA";
                    Tran.tran_bitUsada = true;
                    transaccionesBll.UpdateTransaccion(Tran);
                    break;
                case "PENDING":
                    resultado.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    resultado.MensajeNuevo = "Su pago se encuentra pendiente";
                    resultado.boton = "0";
                    // The pending notice appears only when the stored state is exactly
                    // "PENDIENTE", matching the rule in getAnswerPay.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string strPendiente = Tran.tran_intTransactionId.ToString();
                        resultado.MensajePendiente = "En este momento su compra # \"" + TranDet.FK_strReferencia + "\"";
                        resultado.MensajePendiente += " presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        resultado.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        resultado.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        resultado.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        resultado.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + strPendiente;
                    }
                    break;
            }

            resultado.IdGym = gim.cdgimnasio.ToString();
            resultado.Nit = gim.gim_nit;
            resultado.RazonSocial = gim.gim_razon_social;
            decimal Valor = 0;
            decimal IVA = 0;
            // Admin fees are never considered here. Valor is the inclusive product amount and IVA
            // is the inclusive minus the exclusive amount, so 59500 and 50000 give IVA 9500.
            Valor = TranDet.det_dcmValor_CI; 
            IVA = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;

            resultado.Valor = divisaAplicada + Valor.ToString("N2");
            resultado.Iva = divisaAplicada + IVA.ToString("N2");
            resultado.Fecha = Tran.tran_dtmFecha.ToString();
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    resultado.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    resultado.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    resultado.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    resultado.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    resultado.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    resultado.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    resultado.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    resultado.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    resultado.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    resultado.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    resultado.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    resultado.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    resultado.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    resultado.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    resultado.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    resultado.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    resultado.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    resultado.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            resultado.Banco = Tran.tran_strNombreBanco;
            resultado.Descripcion = TranDet.det_strTipoCompra;
            resultado.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            // The receipt is always the stored transaction id, because this variant has no gateway
            // response to read one from.
            resultado.Recibo = Tran.tran_intTransactionId.ToString();
            resultado.Referencia = Tran.tran_strReferencia;
            resultado.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            resultado.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            resultado.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            resultado.Correo = cli.cli_mail;
            resultado.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            resultado.MedioPago = Tran.tran_strMedioPago;
            resultado.Plan = TranDet.det_strNombrePlan;
            resultado.Sucursal = TranDet.det_strNombreSucursal;

            // Applies the same pre-opening rule as getAnswerPay, taking the branch from the detail
            // and the gym id from the client record.
            if (Utilidades.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                resultado.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                resultado.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            // The renewal and non-renewal redirect URLs follow the same construction as in
            // getAnswerPay.
            if (renueve)
            {
                resultado.PageRedirectBegin = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
                resultado.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }
            else
            {
                // The non-renewal begin page is the gym's stored redirect value, not built from
                // the request.
                resultado.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
                resultado.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }

            return resultado;
        }
        /// <summary>
        /// Genera el modelo final hacia la vista de la subcripcion realizada
        /// a partir del resultado recibido en el parametro tI
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerPaySubcription(
            AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay tI,
            global::NorriVo.Core.DAL.PEL_Transaccion Tran,
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet,
            global::NorriVo.Core.DAL.gim_clientes cli,
            bool renueve)
        {
            // Subscription variant of getAnswerPay that reads the outcome from the subscription
            // status instead of the first payment. Approval is signalled by "OK" rather than
            // "APPROVED". Admin fees can add to the amounts, and nothing is persisted.
            Errores.dLogs log = new Errores.dLogs();
            global::NorriVo.Core.Entidades.eRespPago resultado = new global::NorriVo.Core.Entidades.eRespPago();
            AppCode.Funciones Utilidades = new AppCode.Funciones();
            global::NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new global::NorriVo.Core.BLL.GimnasioBll();
            global::NorriVo.Core.DAL.gim_gimnasio gim = gimnasioBLL.GetGymById(TranDet.cdgimnasio);

            // Consultando parametros de la venta
            string divisaAplicada = "$";
            global::NorriVo.Core.BLL.SucursalesBll Suc = new global::NorriVo.Core.BLL.SucursalesBll();
            System.Data.DataTable datDiv = Suc.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (datDiv != null && datDiv.Rows.Count > 0 && datDiv.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisaAplicada = datDiv.Rows[0]["div_strSimbolo"].ToString();
            }

            // The response must carry a subscription object with a status, or this read throws.
            // Any status outside the four listed leaves the headline, message and button flag
            // unset.
            switch (tI.subscription.status.status)
            {
                case "FAILED":
                    resultado.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    resultado.MensajeNuevo = "Su pago ha sido fallido";
                    resultado.boton = "1";
                    break;
                case "OK":
                    resultado.ResultadoTran = "TRANSACCIÓN APROBADA";
                    resultado.MensajeNuevo = "Su pago ha sido realizado con éxito";
                    resultado.boton = "0";
                    break;
                case "REJECTED":
                    resultado.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    resultado.MensajeNuevo = "Su pago ha sido rechazado";
                    resultado.boton = "1";
                    break;
                case "PENDING":
                    resultado.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    resultado.MensajeNuevo = "Su pago se encuentra pendiente";
                    resultado.boton = "0";
                    // This pending notice refers to an enrolment and a subscription process, and
                    // is otherwise built like the payment notice. It also appears only when the
                    // stored state is exactly "PENDIENTE".
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string strPendiente = Tran.tran_intTransactionId.ToString();
                        resultado.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        resultado.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        resultado.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        resultado.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        resultado.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        resultado.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + strPendiente;
                    }
                    break;
                default:
                    break;
            }

            resultado.IdGym = gim.cdgimnasio.ToString();
            resultado.Nit = gim.gim_nit;
            resultado.RazonSocial = gim.gim_razon_social;

            decimal Valor = 0;
            decimal IVA = 0;
            // With an admin cashing id above zero, the admin fee is added to both figures. Valor
            // becomes product CI plus admin CI, and IVA becomes the product tax gap plus the admin
            // tax gap. For example, product 119000/100000 and admin 11900/10000 give Valor 130900
            // and IVA 20900. Without such an id, only the product values are used.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                Valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                IVA = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                Valor = TranDet.det_dcmValor_CI;
                IVA = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // Uses the same currency prefix and N2 culture formatting as the payment variant.
            resultado.Valor = divisaAplicada + Valor.ToString("N2");
            resultado.Iva = divisaAplicada + IVA.ToString("N2");
            resultado.Fecha = Tran.tran_dtmFecha.ToString();
            // Uses the same franchise code table as the other variants, showing unknown codes raw.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    resultado.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    resultado.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    resultado.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    resultado.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    resultado.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    resultado.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    resultado.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    resultado.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    resultado.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    resultado.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    resultado.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    resultado.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    resultado.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    resultado.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    resultado.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    resultado.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    resultado.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    resultado.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            resultado.Banco = Tran.tran_strNombreBanco;
            // The description is a fixed label here, rather than the purchase type stored in the
            // detail.
            resultado.Descripcion = "PROCESO DE REGISTRO";
            resultado.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            // The receipt is the stored transaction id, and no receipt from the subscription
            // response is read.
            resultado.Recibo = Tran.tran_intTransactionId.ToString();
            resultado.Referencia = Tran.tran_strReferencia;
            resultado.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            resultado.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            resultado.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            resultado.Correo = cli.cli_mail;
            resultado.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            resultado.MedioPago = Tran.tran_strMedioPago;
            resultado.Plan = TranDet.det_strNombrePlan;
            resultado.Sucursal = TranDet.det_strNombreSucursal;

            // Applies the same pre-opening rule as the payment variants, using the client's gym id
            // and the detail's branch id.
            if (Utilidades.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                resultado.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                resultado.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            // Builds the redirect URLs exactly as the other variants do, with the renewal flag
            // choosing the begin page.
            if (renueve)
            {
                resultado.PageRedirectBegin = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
                resultado.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }
            else
            {
                resultado.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
                resultado.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }

            return resultado;
        }
    }
}
