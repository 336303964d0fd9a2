/*
 * Builds the receipt data shown to a buyer after a gateway payment for a gym plan, and exposes two
 * page methods that browser script can call. Three private builders, one each for approved,
 * pending and rejected payments, take the stored transaction, its detail row and the client. Each
 * looks up the gym and the branch currency, then fills an eRespPago with status texts, formatted
 * amounts, a card or bank label, customer and gym contact data and redirect URLs. The builders
 * differ only in their status and subscription texts, so a change to amounts, labels or URLs in
 * one must be mirrored in the other two. NotificacionesMercadoPago returns the API URL configured
 * for a gym, and GetDataTransactionNotificacionesMP passes a notification's reference, payment id
 * and state to processTransactionMercadoPago, logging and rethrowing any failure.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Data;
using Errores;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region Respuesta venta mercado pago

        /// <summary>
        /// Builds the receipt for an approved payment. Tran supplies the gateway outcome (date,
        /// code, bank, authorization, reference, reason), TranDet supplies the plan, branch, start
        /// date and amounts, cli supplies the buyer, and renueve chooses where the start button
        /// leads. The gym row fetched from TranDet.cdgimnasio is used without a null check, so the
        /// id must match an existing gym.
        /// </summary>
        private static eRespPago getAnswerPayApprovedMercadoPago(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            dLogs oLog = new dLogs();
            eRespPago respTransaction = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones OFunciones = new Funciones();

            GimnasioBll oGym = new GimnasioBll();
            gim_gimnasio objGym = oGym.GetGymById(TranDet.cdgimnasio);

            // Default currency symbol, kept unless the branch lookup below yields a non-empty one.
            string simbolo = "$";

            SucursalesBll objSucursal = new SucursalesBll();

            DataTable tbDivisa = objSucursal.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);

            // Only the first row of the branch currency table is read, and only a non-empty
            // div_strSimbolo replaces "$". A null table, an empty table or an empty symbol all
            // keep the default.
            if (tbDivisa != null && tbDivisa.Rows.Count > 0 && tbDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simbolo = tbDivisa.Rows[0]["div_strSimbolo"].ToString();
            }

            //Transacción
            respTransaction.ResultadoTran = "TRANSACCIÓN APROBADA";
            respTransaction.MensajeNuevo = "Su pago ha sido realizado con éxito";
            respTransaction.boton = "0";
            respTransaction.IdGym = objGym.cdgimnasio.ToString();
            respTransaction.Nit = objGym.gim_nit;
            respTransaction.RazonSocial = objGym.gim_razon_social;

            //Subscripción
            respTransaction.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";
            // Only the subscription message depends on the token. A null or empty
            // tran_strTokenUtilizado selects the rejected wording, while ResultadoTranSubs keeps
            // the approved text in both branches.
            if (Tran.tran_strTokenUtilizado != null && Tran.tran_strTokenUtilizado != "")
            {
                respTransaction.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
            }
            else
            {
                respTransaction.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            }

            decimal vlrTotal = 0;
            decimal vlrIva = 0;

            // When an admin cashing id is set and positive, the admin fee is added. The total is
            // _CI + admin _CI, and Iva is (_CI − _SI) + (admin _CI − admin _SI). For example,
            // 119.00 and 11.90 against 100.00 and 10.00 give a total of 130.90 and an Iva of
            // 20.90.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                vlrTotal = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                vlrIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                // Without a positive admin cashing id, only the plan amounts count and any admin
                // values are ignored. For example, 119.00 against 100.00 gives a total of 119.00
                // and an Iva of 19.00.
                vlrTotal = TranDet.det_dcmValor_CI;
                vlrIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            // N2 gives two decimals with the current culture's separators, and the symbol is
            // prefixed with no space. The total above therefore reads "$130.90" or "$130,90"
            // depending on the culture.
            respTransaction.Valor = simbolo + vlrTotal.ToString("N2");
            respTransaction.Iva = simbolo + vlrIva.ToString("N2");
            // The default DateTime.ToString() is used, so the date and time text follows the
            // server's current culture.
            respTransaction.Fecha = Tran.tran_dtmFecha.ToString();
            //Codigo de franquicia
            switch (Tran.tran_strCodigoFranquicia)
            {
                // Maps the stored card or bank code to a display label. Some labels are reached
                // from two different codes.
                case "CR_VS":
                    respTransaction.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respTransaction.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respTransaction.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respTransaction.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respTransaction.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respTransaction.Franquicia = "MASTERCARD";
                    break;
                    
                case "TY_EX":
                    respTransaction.Franquicia = "TARJETA ÉXITO";
                    break;

                case "_PSE_":
                    respTransaction.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;

                case "SFPAY":
                    respTransaction.Franquicia = "SAFETY PAY";
                    break;

                case "T1_BC":
                    respTransaction.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respTransaction.Franquicia = "CONAVI";
                    break;

                case "AV_AV":
                    respTransaction.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respTransaction.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respTransaction.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respTransaction.Franquicia = "BANCO OCCIDENTE";
                    break;

                case "_VBV_":
                case "V_VBV":
                    respTransaction.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respTransaction.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    // Codes not listed above, including a null code, end here and are shown
                    // exactly as stored.
                    respTransaction.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respTransaction.Banco = Tran.tran_strNombreBanco;
            respTransaction.Descripcion = "PROCESO DE REGISTRO";
            // The authorization value is copied as stored; no check is made here that it is
            // present.
            respTransaction.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;

            //Subscripción
            respTransaction.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // The receipt number is the transaction id as text, while Referencia carries the
            // payment reference separately.
            respTransaction.Recibo = Tran.tran_intTransactionId.ToString();
            respTransaction.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the connection that made the current request. This
            // reads the live HttpContext, so the builders only work while a web request is being
            // served.
            respTransaction.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // The reason code and text are joined with one space. If both are null, the result is
            // a single space.
            respTransaction.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // Null name parts become empty strings in the concatenation, so a missing second
            // surname leaves a trailing space.
            respTransaction.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respTransaction.Correo = cli.cli_mail;
            // The support line is assembled from the gym's phone and mail. A missing value simply
            // leaves a gap in the sentence.
            respTransaction.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + objGym.gim_telefono + " o vía email: " + objGym.gim_mail;
            respTransaction.MedioPago = Tran.tran_strMedioPago;
            respTransaction.Plan = TranDet.det_strNombrePlan;
            respTransaction.Sucursal = TranDet.det_strNombreSucursal;

            // When sucursalEnPreapertura returns true for the detail's branch and the client's
            // gym, the start date is replaced by a fixed text about the gym's opening date.
            // Convert.ToInt32 requires the branch id to be convertible to an int.
            if (OFunciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respTransaction.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                // Format "D" is the current culture's long date pattern and carries no time part.
                respTransaction.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            if (renueve)
            {
                respTransaction.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + objGym.cdgimnasio;
                // GetLeftPart(UriPartial.Authority) yields scheme, host and any port, and
                // ApplicationPath adds the virtual directory. A null gim_urlRegistro leaves only
                // the application root.
                respTransaction.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (objGym.gim_urlRegistro ?? "");
            }
            else
            {
                // When renueve is false, the start button uses the gym's configured start page
                // verbatim, which may be any absolute or relative URL or null.
                respTransaction.PageRedirectBegin = objGym.gim_PaginaRedirectInicio;
                // The register link is built identically in both branches, so only
                // PageRedirectBegin depends on renueve.
                respTransaction.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (objGym.gim_urlRegistro ?? "");
            }

            return respTransaction;

        }

        /// <summary>
        /// Builds the receipt for a payment that is still pending. Everything except the status
        /// texts follows the approved builder, and the subscription message here is fixed instead
        /// of depending on a stored token.
        /// </summary>
        private static eRespPago getAnswerPayPendingMercadoPago(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            dLogs oLog = new dLogs();
            eRespPago respTransaction = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones OFunciones = new Funciones();

            GimnasioBll oGym = new GimnasioBll();
            gim_gimnasio objGym = oGym.GetGymById(TranDet.cdgimnasio);

            // Same currency rule as the approved builder: the first row's non-empty symbol is
            // used, otherwise "$".
            string simbolo = "$";

            SucursalesBll objSucursal = new SucursalesBll();

            DataTable tbDivisa = objSucursal.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);

            if (tbDivisa != null && tbDivisa.Rows.Count > 0 && tbDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simbolo = tbDivisa.Rows[0]["div_strSimbolo"].ToString();
            }

            //Transacción
            respTransaction.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            respTransaction.MensajeNuevo = "Su pago se encuentra pendiente";
            respTransaction.boton = "0";
            // The gym identity fields come from the gym row, so the gym lookup above must have
            // found a gym.
            respTransaction.IdGym = objGym.cdgimnasio.ToString();
            respTransaction.Nit = objGym.gim_nit;
            respTransaction.RazonSocial = objGym.gim_razon_social;

            //Subscripción
            respTransaction.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
            // The pending wording is used whatever tran_strTokenUtilizado holds.
            respTransaction.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";

            decimal vlrTotal = 0;
            decimal vlrIva = 0;

            // Admin amounts are included only for a positive admin cashing id, exactly as in the
            // approved builder. The Iva shown is always the difference between the _CI and _SI
            // values.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                vlrTotal = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                vlrIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                vlrTotal = TranDet.det_dcmValor_CI;
                vlrIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // The symbol and N2 formatting match the other builders, so all three receipts show
            // amounts identically.
            respTransaction.Valor = simbolo + vlrTotal.ToString("N2");
            respTransaction.Iva = simbolo + vlrIva.ToString("N2");
            respTransaction.Fecha = Tran.tran_dtmFecha.ToString();
            //Codigo de franquicia
            switch (Tran.tran_strCodigoFranquicia)
            {
                // This is the same code-to-label table as in the other two builders. A code added
                // in one place is only labelled by that builder.
                case "CR_VS":
                    respTransaction.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respTransaction.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respTransaction.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respTransaction.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respTransaction.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respTransaction.Franquicia = "MASTERCARD";
                    break;
                   
                case "TY_EX":
                    respTransaction.Franquicia = "TARJETA ÉXITO";
                    break;

                case "_PSE_":
                    respTransaction.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;

                case "SFPAY":
                    respTransaction.Franquicia = "SAFETY PAY";
                    break;

                case "T1_BC":
                    respTransaction.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respTransaction.Franquicia = "CONAVI";
                    break;

                case "AV_AV":
                    respTransaction.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respTransaction.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respTransaction.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respTransaction.Franquicia = "BANCO OCCIDENTE";
                    break;

                case "_VBV_":
                case "V_VBV":
                    respTransaction.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respTransaction.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    // Unknown or null codes are displayed raw.
                    respTransaction.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respTransaction.Banco = Tran.tran_strNombreBanco;
            respTransaction.Descripcion = "PROCESO DE REGISTRO";
            respTransaction.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            respTransaction.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respTransaction.Recibo = Tran.tran_intTransactionId.ToString();
            respTransaction.Referencia = Tran.tran_strReferencia;
            // The client address is read from the current request, not from the stored
            // transaction, so it reflects whoever loads the receipt.
            respTransaction.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            respTransaction.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respTransaction.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respTransaction.Correo = cli.cli_mail;
            respTransaction.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + objGym.gim_telefono + " o vía email: " + objGym.gim_mail;
            respTransaction.MedioPago = Tran.tran_strMedioPago;
            respTransaction.Plan = TranDet.det_strNombrePlan;
            respTransaction.Sucursal = TranDet.det_strNombreSucursal;

            // The same preopening rule replaces the start date with the fixed opening-date text.
            if (OFunciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respTransaction.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respTransaction.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // The redirect choice matches the approved builder: renueve selects the client area,
            // otherwise the gym's own start page.
            if (renueve)
            {
                respTransaction.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + objGym.cdgimnasio;
                respTransaction.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (objGym.gim_urlRegistro ?? "");
            }
            else
            {
                respTransaction.PageRedirectBegin = objGym.gim_PaginaRedirectInicio;
                respTransaction.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (objGym.gim_urlRegistro ?? "");
            }

            return respTransaction;
        }

        /// <summary>
        /// Builds the receipt for a rejected payment. The status and subscription texts are fixed
        /// as rejected, and the rest matches the other two builders. The receipt therefore still
        /// shows the amount, label, bank and reason of the failed attempt.
        /// </summary>
        private static eRespPago getAnswerPayRejectedMercadoPago(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            dLogs oLog = new dLogs();
            eRespPago respTransaction = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones OFunciones = new Funciones();

            GimnasioBll oGym = new GimnasioBll();
            gim_gimnasio objGym = oGym.GetGymById(TranDet.cdgimnasio);

            string simbolo = "$";

            SucursalesBll objSucursal = new SucursalesBll();

            // The currency lookup uses the gym and branch of the detail row, like the other
            // builders.
            DataTable tbDivisa = objSucursal.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);

            if (tbDivisa != null && tbDivisa.Rows.Count > 0 && tbDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simbolo = tbDivisa.Rows[0]["div_strSimbolo"].ToString();
            }

            //Transacción
            respTransaction.ResultadoTran = "TRANSACCIÓN RECHAZADO";
            respTransaction.MensajeNuevo = "Su pago fue rechazado";
            respTransaction.boton = "0";
            respTransaction.IdGym = objGym.cdgimnasio.ToString();
            respTransaction.Nit = objGym.gim_nit;
            respTransaction.RazonSocial = objGym.gim_razon_social;

            //Subscripción
            respTransaction.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            // The subscription is reported as rejected regardless of any stored token.
            respTransaction.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";

            decimal vlrTotal = 0;
            decimal vlrIva = 0;

            // Amounts are computed as for approved payments, so a rejected receipt shows what
            // would have been charged, including any admin fee.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                vlrTotal = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                vlrIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                vlrTotal = TranDet.det_dcmValor_CI;
                vlrIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // Formatting depends on the current culture, as in the other builders.
            respTransaction.Valor = simbolo + vlrTotal.ToString("N2");
            respTransaction.Iva = simbolo + vlrIva.ToString("N2");
            respTransaction.Fecha = Tran.tran_dtmFecha.ToString();
            //Codigo de franquicia
            switch (Tran.tran_strCodigoFranquicia)
            {
                // The label table is duplicated here; any code not in it is shown as stored.
                case "CR_VS":
                    respTransaction.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respTransaction.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respTransaction.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respTransaction.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respTransaction.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respTransaction.Franquicia = "MASTERCARD";
                    break;
                    
                case "TY_EX":
                    respTransaction.Franquicia = "TARJETA ÉXITO";
                    break;

                case "_PSE_":
                    respTransaction.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;

                case "SFPAY":
                    respTransaction.Franquicia = "SAFETY PAY";
                    break;

                case "T1_BC":
                    respTransaction.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respTransaction.Franquicia = "CONAVI";
                    break;

                case "AV_AV":
                    respTransaction.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respTransaction.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respTransaction.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respTransaction.Franquicia = "BANCO OCCIDENTE";
                    break;

                case "_VBV_":
                case "V_VBV":
                    respTransaction.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respTransaction.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respTransaction.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respTransaction.Banco = Tran.tran_strNombreBanco;
            respTransaction.Descripcion = "PROCESO DE REGISTRO";
            respTransaction.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            respTransaction.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respTransaction.Recibo = Tran.tran_intTransactionId.ToString();
            respTransaction.Referencia = Tran.tran_strReferencia;
            respTransaction.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // For rejections, this reason text is the main explanation the buyer sees, built from
            // the code and text stored on the transaction.
            respTransaction.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respTransaction.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respTransaction.Correo = cli.cli_mail;
            respTransaction.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + objGym.gim_telefono + " o vía email: " + objGym.gim_mail;
            respTransaction.MedioPago = Tran.tran_strMedioPago;
            respTransaction.Plan = TranDet.det_strNombrePlan;
            respTransaction.Sucursal = TranDet.det_strNombreSucursal;

            // Even for a rejected payment, the start field shows either the opening-date text or
            // the detail's start date.
            if (OFunciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respTransaction.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respTransaction.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            // Redirect URLs are built the same way as for the other outcomes, so a rejected buyer
            // gets the same buttons.
            if (renueve)
            {
                respTransaction.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + objGym.cdgimnasio;
                respTransaction.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (objGym.gim_urlRegistro ?? "");
            }
            else
            {
                respTransaction.PageRedirectBegin = objGym.gim_PaginaRedirectInicio;
                respTransaction.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (objGym.gim_urlRegistro ?? "");
            }

            return respTransaction;

        }

        /// <summary>
        /// A static page method marked WebMethod, callable from client script. It returns the API
        /// URL of the gym's gateway only when the configured gateway has code "05", and throws
        /// otherwise.
        /// </summary>
        [WebMethod]
        public static MercadoPagoEnvio NotificacionesMercadoPago(int cdgimnasio, int idbranch)
        {
            DataCommerceBll dataCommerceBll = new DataCommerceBll(cdgimnasio);
            eDataCommerce eDataCommerce = new eDataCommerce();

            eDataCommerce = dataCommerceBll.getByGymBranchPaymentMethodMP(cdgimnasio, idbranch);
            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll(cdgimnasio);
            PaymentGateway paymentGateway = new PaymentGateway();

            // A null result means the gym has no gateway configured and leads to the last
            // exception below.
            paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);

            if (paymentGateway != null)
            {
                // Only code "05" is accepted. Any other configured gateway makes the call fail
                // with an error message instead of returning a URL.
                if (paymentGateway.Code == "05")
                {
                    Funciones funtionsCode = new Funciones();
                    // The URL comes from a separate lookup through Funciones, not from
                    // paymentGateway. That result is dereferenced directly, so it must exist for
                    // the gym.
                    string url = funtionsCode.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                    MercadoPagoEnvio ResponseEnvio = new MercadoPagoEnvio();
                    ResponseEnvio.url = url;
                    // acces_token is always sent empty; only url carries data back to the caller.
                    ResponseEnvio.acces_token = string.Empty;

                    return ResponseEnvio;
                }
                else
                {
                    throw new Exception("Error en la configuración de la pasarela Mercado Pago");
                }
            }
            else
            {
                throw new Exception("No se encontro pasarela configurada");
            }
        }

        /// <summary>
        /// A page method for a payment notification. It returns whatever eRespPago
        /// processTransactionMercadoPago produces for the given reference, payment id and state.
        /// </summary>
        [WebMethod]
        public static eRespPago GetDataTransactionNotificacionesMP(int cdgimnasio,string referencia, string payment_id, string estadoPago)
        {
            try
            {
                // The argument order differs from this method's own: referencia comes first, then
                // cdgimnasio. payment_id and estadoPago go in the seventh and ninth positions, and
                // the remaining flags are false and the strings empty.
                eRespPago respuestaMP = processTransactionMercadoPago(referencia, cdgimnasio, false, "", false, false, payment_id, "", estadoPago);
                return respuestaMP;
            }
            catch (Exception ex)
            {
                
                // Any failure is written through dLogs.EscribirError and then rethrown, so the
                // error is both logged and reported to the calling script as a failed call.
                dLogs Errores = new dLogs();
                Errores.EscribirError(ex);
                throw ex;
            }
        }

        #endregion
    }
}
