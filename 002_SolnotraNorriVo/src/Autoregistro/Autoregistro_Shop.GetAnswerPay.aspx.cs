/*
 * Builds the payment-result object shown after a self-registration purchase, in three variants
 * that share one shape. Each static method loads the gym by the detail row's gym id and looks up
 * the branch's currency symbol. It then maps a gateway status string to Spanish result text and a
 * boton flag. Finally it fills amounts, card franchise, customer data, start date and redirect
 * targets from the stored transaction, its detail row and the client. getAnswerPay reads the
 * status from the first payment in the gateway's transaction information; getAnswerPaySubcription
 * reads it from the subscription and treats "OK" as approval; getAnswerPetition takes the status
 * as a plain string and also writes failed or rejected outcomes back to the transaction store. All
 * three read HttpContext.Current, so they must run inside an ASP.NET request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Errores;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Turns a payment-gateway result into a receipt object without writing anything back. The
        /// status comes from tI.payment[0], so tI must carry at least one payment. The gym, amounts
        /// and references come from Tran and TranDet, and the name and mail come from cli. renueve
        /// selects which start page the receipt links to.
        /// </summary>
        private static eRespPago getAnswerPay(TransactionInformationPlaceToPay tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            dLogs Logs = new dLogs();
            eRespPago resp = new eRespPago();
            Funciones Funciones = new Funciones();
            GimnasioBll GimControl = new GimnasioBll();

            // Every later field that mentions the gym (phone, mail, redirect pages and the gym
            // fields copied into resp) dereferences gim, so a detail row whose gym id finds no gym
            // cannot produce a receipt.
            gim_gimnasio gim = GimControl.GetGymById(TranDet.cdgimnasio);
            // This default symbol stays in place when the branch lookup returns no table, no rows
            // or an empty symbol column. Only the first row of the lookup is ever read.
            string simboloMoneda = "$";
            SucursalesBll matBLL = new SucursalesBll();
            System.Data.DataTable dt = matBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    simboloMoneda = dt.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            // Only four statuses are handled and there is no default case, so any other status
            // leaves ResultadoTran, MensajeNuevo and boton at whatever eRespPago starts with.
            // boton is "1" for failed and rejected outcomes and "0" for approved and pending ones.
            switch (tI.payment[0].status.status)
            {
                case "FAILED":
                    resp.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    resp.MensajeNuevo = "Su pago ha sido fallido";
                    resp.boton = "1";
                    break;
                case "APPROVED":
                    resp.ResultadoTran = "TRANSACCIÓN APROBADA";
                    resp.MensajeNuevo = "Su pago ha sido realizado con éxito";
                    resp.boton = "0";
                    break;
                case "REJECTED":
                    resp.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    resp.MensajeNuevo = "Su pago ha sido rechazado";
                    resp.boton = "1";
                    break;
                case "PENDING":
                    resp.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    resp.MensajeNuevo = "Su pago se encuentra pendiente";
                    resp.boton = "0";

                    // The long pending explanation is added only while the stored transaction is
                    // still marked PENDIENTE; a gateway PENDING against any other stored state
                    // yields only the short message. The text quotes the purchase reference and
                    // the stored transaction id, so the customer can cite both when using the
                    // gym's phone or mail.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string odPago = Tran.strTransactionId.ToString();
                        resp.MensajePendiente = "En este momento su compra # \"" + TranDet.FK_strReferencia + "\"";
                        resp.MensajePendiente += " presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        resp.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        resp.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        resp.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        resp.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + odPago;
                    }
                    break;
            }

            resp.IdGym = "" + gim.cdgimnasio;
            resp.Nit = gim.gim_nit;
            resp.RazonSocial = gim.gim_razon_social;

            decimal totalValor = 0;
            decimal totalIva = 0;

            // Valor is the with-tax amount and Iva is with-tax minus without-tax: CI 119000 and SI
            // 100000 give Valor 119000 and Iva 19000. Unlike the subscription variant, no admin
            // charge is added here, whatever the admin-cashing id holds.
            if (TranDet.det_intAdminCashingId != null)
            {
                if (TranDet.det_intAdminCashingId > 0)
                {
                    totalValor = Convert.ToDecimal(TranDet.det_dcmValor_CI);
                    totalIva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
                }
                else
                {
                    totalValor = TranDet.det_dcmValor_CI;
                    totalIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
                }
            }
            else
            {
                totalValor = TranDet.det_dcmValor_CI;
                totalIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // N2 formats with two decimals and the current culture's group and decimal separators,
            // and the symbol is prefixed with no space. For example, 119000 under a culture that
            // uses commas for groups becomes "$119,000.00".
            resp.Valor = simboloMoneda + totalValor.ToString("N2");
            resp.Iva = simboloMoneda + totalIva.ToString("N2");
            // Concatenating with an empty string turns the stored date into text using the current
            // culture's default date-time format.
            resp.Fecha = "" + Tran.tran_dtmFecha;

            // Maps the stored franchise or bank code to a display name. Some brands have two codes
            // that map to the same name, and any code not listed, including null, is passed
            // through unchanged.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    resp.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    resp.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    resp.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    resp.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    resp.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    resp.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    resp.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    resp.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    resp.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    resp.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    resp.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    resp.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    resp.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    resp.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    resp.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    resp.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    resp.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    resp.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            resp.Banco = Tran.tran_strNombreBanco;
            resp.Descripcion = TranDet.det_strTipoCompra;
            resp.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;

            // The receipt number comes from the gateway's first payment when it can be read. If
            // reading it throws, the stored transaction id is used instead, which is what the
            // other two variants always use.
            try
            {
                resp.Recibo = tI.payment[0].receipt;
            }
            catch (Exception)
            {
                resp.Recibo = Tran.strTransactionId.ToString();
            }

            resp.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the peer connected to this server. Behind a proxy it
            // is therefore the proxy's address, not the customer's.
            resp.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

            // Reason code and text are joined by one space, so two empty values still give a
            // single space.
            resp.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // Given names and both surnames are joined with spaces, so a missing second surname
            // leaves a trailing space.
            resp.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            resp.Correo = cli.cli_mail;
            // A null phone or mail concatenates as empty text, leaving the sentence with a gap
            // rather than throwing.
            resp.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            resp.MedioPago = Tran.tran_strMedioPago;
            resp.Plan = TranDet.det_strNombrePlan;
            resp.Sucursal = TranDet.det_strNombreSucursal;

            // For a branch still in pre-opening, the start date is replaced by fixed text.
            // Otherwise "D" prints the long date pattern of the current culture.
            if (Funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio) == true)
            {
                resp.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                resp.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            // A renewal points the start link at the client area's principal page, with the gym id
            // in the query string. A new registration uses the gym's own configured start page as
            // stored. In both cases the register link is this request's scheme, host and port,
            // plus the application path, plus the gym's registration path, or just the application
            // path when that path is null.
            if (renueve == true)
            {
                resp.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
                resp.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }
            else
            {
                resp.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
                resp.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }

            return resp;
        }

        /// <summary>
        /// Builds the same receipt as getAnswerPay, but the status arrives as a bare string and
        /// this method also persists terminal failures. FAILED and REJECTED set the stored state
        /// and mark the transaction as used before saving it, which changes the Tran object the
        /// caller holds. APPROVED and PENDING leave the store untouched. Totals ignore admin
        /// cashing, and the receipt number is always the stored transaction id.
        /// </summary>
        private static eRespPago getAnswerPetition(string tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            dLogs Logs = new dLogs();
            eRespPago resp = new eRespPago();
            Funciones Funciones = new Funciones();
            GimnasioBll GimControl = new GimnasioBll();
            gim_gimnasio gim = GimControl.GetGymById(TranDet.cdgimnasio);
            PEL_TransaccionesBll pelTranB = new PEL_TransaccionesBll();
            string simboloMoneda = "$";
            SucursalesBll matBLL = new SucursalesBll();
            System.Data.DataTable dt = matBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    simboloMoneda = dt.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            // The match is case-sensitive, so a lower-case "failed" or any string other than these
            // four leaves the result fields unset and saves nothing.
            switch (tI)
            {
                case "FAILED":
                    resp.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    resp.MensajeNuevo = "Su pago ha sido fallido";
                    resp.boton = "1";
                    // The final state and the used flag are both set before UpdateTransaccion, so
                    // a single save carries both changes. If the update throws, no receipt is
                    // returned.
                    Tran.tran_strEstado = "FALLIDA";
                    Tran.tran_bitUsada = true;
                    pelTranB.UpdateTransaccion(Tran);
                    break;
                case "APPROVED":
                    resp.ResultadoTran = "TRANSACCIÓN APROBADA";
                    resp.MensajeNuevo = "Su pago ha sido realizado con éxito";
                    resp.boton = "0";
                    break;
                case "REJECTED":
                    resp.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    resp.MensajeNuevo = "Su pago ha sido rechazado";
                    resp.boton = "1";
                    // Same persistence as FAILED, but with the rejected state; the receipt text
                    // still comes from resp and not from the saved row.
                    Tran.tran_strEstado = "RECHAZADA";
                    Tran.tran_bitUsada = true;
                    pelTranB.UpdateTransaccion(Tran);
                    break;
                case "PENDING":
                    resp.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    resp.MensajeNuevo = "Su pago se encuentra pendiente";
                    resp.boton = "0";
                    // The pending explanation again depends on the stored state. Because PENDING
                    // never changes that state here, a transaction still marked PENDIENTE gets the
                    // full text.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string odPago = Tran.strTransactionId.ToString();
                        resp.MensajePendiente = "En este momento su compra # \"" + TranDet.FK_strReferencia + "\"";
                        resp.MensajePendiente += " presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        resp.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        resp.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        resp.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        resp.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + odPago;
                    }
                    break;
            }
            resp.IdGym = "" + gim.cdgimnasio;
            resp.Nit = gim.gim_nit;
            resp.RazonSocial = gim.gim_razon_social;

            decimal totalValor = 0;
            decimal totalIva = 0;
            // There is no admin-cashing branch here: the total is the with-tax amount and Iva is
            // with-tax minus without-tax. For example, 50000 and 42016.81 give Valor 50000 and Iva
            // 7983.19.
            totalValor = TranDet.det_dcmValor_CI;
            totalIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;

            resp.Valor = simboloMoneda + totalValor.ToString("N2");
            resp.Iva = simboloMoneda + totalIva.ToString("N2");
            resp.Fecha = "" + Tran.tran_dtmFecha;

            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    resp.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    resp.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    resp.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    resp.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    resp.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    resp.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    resp.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    resp.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    resp.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    resp.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    resp.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    resp.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    resp.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    resp.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    resp.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    resp.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    resp.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    resp.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            resp.Banco = Tran.tran_strNombreBanco;
            resp.Descripcion = TranDet.det_strTipoCompra;
            resp.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            // No gateway response is passed to this method, so the receipt number is always the
            // stored transaction id.
            resp.Recibo = Tran.strTransactionId.ToString();
            resp.Referencia = Tran.tran_strReferencia;
            resp.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

            resp.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            resp.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            resp.Correo = cli.cli_mail;
            resp.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            resp.MedioPago = Tran.tran_strMedioPago;
            resp.Plan = TranDet.det_strNombrePlan;
            resp.Sucursal = TranDet.det_strNombreSucursal;

            // The pre-opening check works as in getAnswerPay: fixed text replaces the start date
            // for a branch not yet open.
            if (Funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio) == true)
            {
                resp.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                resp.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            
            // The redirect targets follow the same renewal rule as getAnswerPay. The register link
            // is built identically in both branches.
            if (renueve == true)
            {
                resp.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
                resp.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }
            else
            {
                resp.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
                resp.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }

            return resp;
        }

        /// <summary>
        /// Builds the receipt for a subscription (registration) flow. The status is read from
        /// tI.subscription.status rather than from a payment, so tI.subscription must be set.
        /// Approval is signalled by "OK" instead of "APPROVED", and the description is fixed
        /// registration text. When the admin-cashing id is positive, the admin charge is added to
        /// both totals. Nothing is written back to the store.
        /// </summary>
        private static eRespPago getAnswerPaySubcription(TransactionInformationPlaceToPay tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            dLogs Logs = new dLogs();
            eRespPago resp = new eRespPago();
            Funciones Funciones = new Funciones();
            GimnasioBll GimControl = new GimnasioBll();
            gim_gimnasio gim = GimControl.GetGymById(TranDet.cdgimnasio);
            
            string simboloMoneda = "$";
            SucursalesBll matBLL = new SucursalesBll();
            System.Data.DataTable dt = matBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    simboloMoneda = dt.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            // The success status here is "OK". An "APPROVED" value, as the payment variant
            // expects, matches no case and leaves the result fields unset.
            switch (tI.subscription.status.status)
            {
                case "FAILED":
                    resp.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    resp.MensajeNuevo = "Su pago ha sido fallido";
                    resp.boton = "1";
                    break;
                case "OK":
                    resp.ResultadoTran = "TRANSACCIÓN APROBADA";
                    resp.MensajeNuevo = "Su pago ha sido realizado con éxito";
                    resp.boton = "0";
                    break;
                case "REJECTED":
                    resp.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    resp.MensajeNuevo = "Su pago ha sido rechazado";
                    resp.boton = "1";
                    break;
                case "PENDING":
                    resp.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    resp.MensajeNuevo = "Su pago se encuentra pendiente";
                    resp.boton = "0";

                    // The pending explanation matches the payment variant's but is worded for an
                    // enrolment and a subscription process instead of a purchase. It quotes the
                    // same reference and stored transaction id.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string odPago = Tran.strTransactionId.ToString();
                        resp.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        resp.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        resp.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        resp.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        resp.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        resp.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + odPago;
                    }
                    
                    break;
            }

            resp.IdGym = "" + gim.cdgimnasio;
            resp.Nit = gim.gim_nit;
            resp.RazonSocial = gim.gim_razon_social;

            decimal totalValor = 0;
            decimal totalIva = 0;

            // A positive admin-cashing id adds the admin charge to both sums. CI 100000 plus admin
            // CI 20000 gives Valor 120000, and (100000 − 84033.61) + (20000 − 16806.72) gives Iva
            // 19159.67. A null, zero or negative id uses only the plan amounts.
            if (TranDet.det_intAdminCashingId != null)
            {
                if (TranDet.det_intAdminCashingId > 0)
                {
                    totalValor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                    totalIva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI + TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI);
                }
                else
                {
                    totalValor = TranDet.det_dcmValor_CI;
                    totalIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
                }
            }
            else
            {
                totalValor = TranDet.det_dcmValor_CI;
                totalIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            resp.Valor = simboloMoneda + totalValor.ToString("N2");
            resp.Iva = simboloMoneda + totalIva.ToString("N2");
            resp.Fecha = "" + Tran.tran_dtmFecha;

            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    resp.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    resp.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    resp.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    resp.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    resp.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    resp.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    resp.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    resp.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    resp.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    resp.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    resp.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    resp.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    resp.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    resp.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    resp.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    resp.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    resp.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    resp.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            resp.Banco = Tran.tran_strNombreBanco;
            // The description is fixed registration text rather than the detail row's purchase
            // type, which the other two variants use.
            resp.Descripcion = "PROCESO DE REGISTRO";
            resp.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            // As in getAnswerPetition, the receipt number is the stored transaction id, even
            // though a gateway object is passed in.
            resp.Recibo = Tran.strTransactionId.ToString();
            resp.Referencia = Tran.tran_strReferencia;
            resp.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

            resp.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            resp.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            resp.Correo = cli.cli_mail;
            resp.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            resp.MedioPago = Tran.tran_strMedioPago;
            resp.Plan = TranDet.det_strNombrePlan;
            resp.Sucursal = TranDet.det_strNombreSucursal;

            // Pre-opening branches again get fixed text in place of the formatted start date.
            if (Funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio) == true)
            {
                resp.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                resp.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            
            // A renewal links to the client principal page for this gym; otherwise the gym's
            // configured start page is used. The register link is the same in both branches.
            if (renueve == true)
            {
                resp.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
                resp.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }
            else
            {
                resp.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
                resp.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            }

            return resp;
        }
    }
}
