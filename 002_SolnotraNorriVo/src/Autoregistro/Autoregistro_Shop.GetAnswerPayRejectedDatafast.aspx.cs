/*
 * Three static helpers build an eRespPago receipt for a payment that came back rejected or
 * pending, using the transaction, its detail row, the client and the current HTTP request. Each
 * one follows the same path. It loads the gym named by the detail row and looks up the branch
 * currency symbol. It then fills fixed status texts, computes the charged total and its tax share,
 * maps the franchise code to a display name, and copies transaction, client and gym fields.
 * Finally it picks the start-date text from the branch pre-opening check and builds the
 * registration redirect URL from the request. The helpers share no state; they differ in the
 * status texts and in how Motivo is built. All of them read HttpContext.Current, so they must run
 * inside a web request.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using DAL = NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {

        #region "Funciones de respuesta pasarela de pago Datafast"

        #region getAnswerPayRejectedDatafast

        /// <summary>
        /// Builds the rejected-payment receipt, taking the rejection reason from the gateway
        /// payload: datos must hold a "result" entry whose value can be indexed by "description",
        /// or the lookup at the Motivo step throws.
        /// </summary>
        private static eRespPago getAnswerPayRejectedDatafast(DAL.PEL_Transaccion Tran, DAL.PEL_TransaccionDetalle TranDet, DAL.gim_clientes cli, Dictionary<string, object> datos)
        {

            Errores.dLogs objErr = new Errores.dLogs();
            eRespPago objResPag = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones objFuncion = new Solnotra.NorriVo.AppCode.Funciones();

            GimnasioBll objGimBLL = new GimnasioBll();
            // The gym must exist, because its fields are read below with no null check; a null
            // result fails at the IdGym assignment.
            var gim = objGimBLL.GetGymById(TranDet.cdgimnasio);

            // "$" is the fallback when the branch has no currency row or its symbol is empty.
            string Divisa = "$";

            SucursalesBll objSucursales = new SucursalesBll();
            // Only the first returned row is read. A DBNull symbol turns into an empty string
            // through ToString, so it keeps the "$" fallback.
            DataTable tb = objSucursales.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if ((tb != null && tb.Rows.Count > 0))
            {
                if ((tb.Rows[0]["div_strSimbolo"].ToString().Length > 0))
                {
                    Divisa = tb.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            // Fixed texts for the rejected page; boton is set to "0" for both the payment and the
            // subscription parts of the receipt.
            objResPag.ResultadoTran = "TRANSACCIÓN RECHAZADA";
            objResPag.MensajeNuevo = "Su pago fue rechazado";
            objResPag.boton = "0";
            objResPag.IdGym = gim.cdgimnasio.ToString();
            objResPag.Nit = gim.gim_nit;
            objResPag.RazonSocial = gim.gim_razon_social;
            objResPag.FechaSubs = Tran.tran_dtmFecha.ToString();
            objResPag.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            objResPag.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            decimal valorIva = 0;
            decimal valorsIva = 0;

            // With an admin cashing id above zero, the admin fee is added to the charged amount.
            // Valor_CI 119000 plus Admin_CI 11900 gives a total of 130900. Subtracting the _SI
            // sums, 100000 plus 10000, leaves a tax of 20900. Without an admin id, only the plan
            // values are used.
            if (TranDet.det_intAdminCashingId is int && TranDet.det_intAdminCashingId > 0)
            {
                valorsIva = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                valorIva = Convert.ToDecimal((TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI) - (TranDet.det_dcmValor_SI + TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valorsIva = TranDet.det_dcmValor_CI;
                valorIva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
            }

            // "N2" follows the current culture's separators and always shows two decimals, so
            // under en-US 130900 with symbol "$" becomes "$130,900.00".
            objResPag.Valor = Divisa + valorsIva.ToString("N2");
            objResPag.Iva = Divisa + valorIva.ToString("N2");
            objResPag.Fecha = Tran.tran_dtmFecha.ToString();
            // Converts the gateway franchise code to a readable name. Any code without a case,
            // including null, falls to default and is shown as it came.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    objResPag.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    objResPag.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    objResPag.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    objResPag.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    objResPag.Franquicia = "AMERICAN EXPRESS";
                    break;
                // Both codes here show as MASTERCARD.
                case "CR_MC":
                case "RM_MC":
                    objResPag.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    objResPag.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    objResPag.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    objResPag.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    objResPag.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    objResPag.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    objResPag.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    objResPag.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    objResPag.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    objResPag.Franquicia = "BANCO OCCIDENTE";
                    break;
                // Both of these codes show as VERIFIED BY VISA.
                case "_VBV_":
                case "V_VBV":
                    objResPag.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    objResPag.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    objResPag.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;

            }

            objResPag.Banco = Tran.tran_strNombreBanco;
            objResPag.Descripcion = "PROCESO DE REGISTRO";
            objResPag.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // The same authorization value fills ReciboSubs, AutorizacionCUS and Recibo.
            objResPag.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            objResPag.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            objResPag.Recibo = Tran.tran_strAutorizacion_CUS;
            objResPag.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of whatever connected to the server, read from the
            // current request.
            objResPag.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // The cast to dynamic defers the "description" lookup to run time, so a payload whose
            // "result" value has no such indexer fails here, not at compile time.
            objResPag.Motivo = ((dynamic)datos["result"])["description"];
            // String concatenation treats null as empty: "Ana", "Ruiz" and a null second surname
            // give "Ana Ruiz " with a trailing space.
            objResPag.Nombres = cli.cli_nombres + (" " + (cli.cli_primer_apellido + (" " + cli.cli_segundo_apellido)));
            objResPag.Correo = cli.cli_mail;
            // A null phone or email shows as empty text inside the sentence rather than failing.
            objResPag.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + (gim.gim_telefono + (" o vía email: " + gim.gim_mail));
            objResPag.MedioPago = Tran.tran_strMedioPago;
            objResPag.Plan = TranDet.det_strNombrePlan;
            objResPag.Sucursal = TranDet.det_strNombreSucursal;

            // The pre-opening check takes the branch id from the detail row and the gym id from
            // the client. When it returns true, a fixed phrase replaces the start date.
            if (objFuncion.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio) == true)
            {
                objResPag.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                // "D" is the culture's long date pattern, so the wording of the date depends on
                // the server culture.
                objResPag.FechaInicio = (TranDet.det_dtmFechaInicio.ToString("D"));
            }

            objResPag.PageRedirectBegin = gim.gim_PaginaRedirectInicio;

            objResPag.PageRedirectRegister= HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);

            return objResPag;
        }
        #endregion getAnswerPayRejectedDatafast

        #region getAnswerPayRejectedDatafastCARDHOLDERVACIO

        /// <summary>
        /// Builds the same rejected-payment receipt as the method above, but the reason comes from
        /// the reason fields stored on the transaction, not from the gateway payload.
        /// </summary>
        private static eRespPago getAnswerPayRejectedDatafastCARDHOLDERVACIO(DAL.PEL_Transaccion Tran, DAL.PEL_TransaccionDetalle TranDet, DAL.gim_clientes cli, Dictionary<string, object> datos)
        {

            Errores.dLogs objErr = new Errores.dLogs();
            eRespPago objResPag = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones objFuncion = new Solnotra.NorriVo.AppCode.Funciones();

            GimnasioBll objGimBLL = new GimnasioBll();
            var gim = objGimBLL.GetGymById(TranDet.cdgimnasio);

            string Divisa = "$";

            SucursalesBll objSucursales = new SucursalesBll();
            // Same currency lookup as above: the first row's symbol is used when it is non-empty,
            // otherwise "$".
            DataTable tb = objSucursales.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if ((tb != null && tb.Rows.Count > 0))
            {
                if ((tb.Rows[0]["div_strSimbolo"].ToString().Length > 0))
                {
                    Divisa = tb.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            objResPag.ResultadoTran = "TRANSACCIÓN RECHAZADA";
            objResPag.MensajeNuevo = "Su pago fue rechazado";
            objResPag.boton = "0";
            objResPag.IdGym = gim.cdgimnasio.ToString();
            objResPag.Nit = gim.gim_nit;
            objResPag.RazonSocial = gim.gim_razon_social;
            objResPag.FechaSubs = Tran.tran_dtmFecha.ToString();
            objResPag.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            objResPag.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";

            decimal valorIva = 0;
            decimal valorsIva = 0;

            // Same total and tax rule as above: the admin fee is included only when the admin
            // cashing id is above zero.
            if (TranDet.det_intAdminCashingId is int && TranDet.det_intAdminCashingId > 0)
            {
                valorsIva = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                valorIva = Convert.ToDecimal((TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI) - (TranDet.det_dcmValor_SI + TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valorsIva = TranDet.det_dcmValor_CI;
                valorIva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
            }

            // Amounts are prefixed with the branch symbol and formatted with two decimals under
            // the current culture.
            objResPag.Valor = Divisa + valorsIva.ToString("N2");
            objResPag.Iva = Divisa + valorIva.ToString("N2");
            objResPag.Fecha = Tran.tran_dtmFecha.ToString();
            // Same code-to-name table as the first method; unknown or null codes are shown as they
            // came.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    objResPag.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    objResPag.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    objResPag.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    objResPag.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    objResPag.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    objResPag.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    objResPag.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    objResPag.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    objResPag.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    objResPag.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    objResPag.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    objResPag.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    objResPag.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    objResPag.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    objResPag.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    objResPag.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    objResPag.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    objResPag.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;

            }

            objResPag.Banco = Tran.tran_strNombreBanco;
            objResPag.Descripcion = "PROCESO DE REGISTRO";
            objResPag.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            objResPag.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            objResPag.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            objResPag.Recibo = Tran.tran_strAutorizacion_CUS;
            objResPag.Referencia = Tran.tran_strReferencia;
            objResPag.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Reason text first, then code, joined by a space. "Declined" and "05" give "Declined
            // 05", and a null part leaves just the other part with a stray space.
            objResPag.Motivo = (Tran.tran_strReasonText + (" " + Tran.tran_strReasonCode));
            objResPag.Nombres = cli.cli_nombres + (" " + (cli.cli_primer_apellido + (" " + cli.cli_segundo_apellido)));
            objResPag.Correo = cli.cli_mail;
            objResPag.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + (gim.gim_telefono + (" o vía email: " + gim.gim_mail));
            objResPag.MedioPago = Tran.tran_strMedioPago;
            objResPag.Plan = TranDet.det_strNombrePlan;
            objResPag.Sucursal = TranDet.det_strNombreSucursal;

            // A branch in pre-opening shows the fixed opening phrase instead of the detail row's
            // start date.
            if (objFuncion.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio) == true)
            {
                objResPag.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                objResPag.FechaInicio = (TranDet.det_dtmFechaInicio.ToString("D"));
            }

            objResPag.PageRedirectBegin = gim.gim_PaginaRedirectInicio;

            // Redirect URL built as above: request authority, then application path, then the
            // gym's registration path, or nothing when that path is null.
            objResPag.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);

            return objResPag;
        }
        #endregion getAnswerPayRejectedDatafastCARDHOLDERVACIO

        #region "Respuesta con transaccion Pendiente WOMPI YA QUE SE DAN RESPUESTAS PENDIENTES PARA DEBITOS AUTOMATICOS"
        /// <summary>
        /// Builds the pending-payment receipt; apart from the status texts and the reason order, it
        /// fills every field the same way as the rejected builders.
        /// </summary>
        private static eRespPago getAnswerPayPendingWompi(DAL.PEL_Transaccion Tran, DAL.PEL_TransaccionDetalle TranDet, DAL.gim_clientes cli, string tarjetaTokenizada,int automaticDebit)
        {

            Errores.dLogs objErr = new Errores.dLogs();
            eRespPago objResPag = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones objFuncion = new Solnotra.NorriVo.AppCode.Funciones();

            GimnasioBll objGimBLL = new GimnasioBll();
            var gim = objGimBLL.GetGymById(TranDet.cdgimnasio);

            string Divisa = "$";

            SucursalesBll objSucursales = new SucursalesBll();
            // Currency symbol from the branch's first row, with "$" kept when the row is missing
            // or the symbol is empty.
            DataTable tb = objSucursales.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if ((tb != null && tb.Rows.Count > 0))
            {
                if ((tb.Rows[0]["div_strSimbolo"].ToString().Length > 0))
                {
                    Divisa = tb.Rows[0]["div_strSimbolo"].ToString();
                }
            }

            // Pending texts replace the rejected ones for both the payment and the automatic-debit
            // subscription; boton is still "0".
            objResPag.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            objResPag.MensajeNuevo = "Su pago se encuentra pendiente";
            objResPag.boton = "0";
            objResPag.IdGym = gim.cdgimnasio.ToString();
            objResPag.Nit = gim.gim_nit;
            objResPag.RazonSocial = gim.gim_razon_social;
            objResPag.FechaSubs = Tran.tran_dtmFecha.ToString();
            objResPag.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
            objResPag.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";
            decimal valorIva = 0;
            decimal valorsIva = 0;

            // Total and tax computed as in the rejected builders. Without an admin id, Valor_CI
            // 119000 and Valor_SI 100000 give a total of 119000 and a tax of 19000.
            if (TranDet.det_intAdminCashingId is int && TranDet.det_intAdminCashingId > 0)
            {
                valorsIva = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                valorIva = Convert.ToDecimal((TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI) - (TranDet.det_dcmValor_SI + TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valorsIva = TranDet.det_dcmValor_CI;
                valorIva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
            }

            objResPag.Valor = Divisa + valorsIva.ToString("N2");
            objResPag.Iva = Divisa + valorIva.ToString("N2");
            objResPag.Fecha = Tran.tran_dtmFecha.ToString();
            // Same franchise mapping as the rejected builders, with the raw code as the fallback.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    objResPag.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    objResPag.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    objResPag.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    objResPag.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    objResPag.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    objResPag.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    objResPag.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    objResPag.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    objResPag.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    objResPag.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    objResPag.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    objResPag.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    objResPag.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    objResPag.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    objResPag.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    objResPag.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    objResPag.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    objResPag.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;

            }

            objResPag.Banco = Tran.tran_strNombreBanco;
            objResPag.Descripcion = "PROCESO DE REGISTRO";
            objResPag.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            objResPag.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            objResPag.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            objResPag.Recibo = Tran.tran_strAutorizacion_CUS;
            objResPag.Referencia = Tran.tran_strReferencia;
            objResPag.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // The order is reversed from the stored-reason rejected builder: code first, then
            // text. "05" and "Declined" give "05 Declined".
            objResPag.Motivo = (Tran.tran_strReasonCode + (" " + Tran.tran_strReasonText));
            objResPag.Nombres = cli.cli_nombres + (" " + (cli.cli_primer_apellido + (" " + cli.cli_segundo_apellido)));
            objResPag.Correo = cli.cli_mail;
            objResPag.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + (gim.gim_telefono + (" o vía email: " + gim.gim_mail));
            objResPag.MedioPago = Tran.tran_strMedioPago;
            objResPag.Plan = TranDet.det_strNombrePlan;
            objResPag.Sucursal = TranDet.det_strNombreSucursal;

            // The start-date text follows the same pre-opening rule as the other builders.
            if (objFuncion.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio) == true)
            {
                objResPag.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                objResPag.FechaInicio = (TranDet.det_dtmFechaInicio.ToString("D"));
            }

            objResPag.PageRedirectBegin = gim.gim_PaginaRedirectInicio;

            // Same redirect URL construction from the current request and the gym's registration
            // path.
            objResPag.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);

            // The receipt is returned fully populated; nothing is saved or sent from here.
            return objResPag;
        }

        #endregion "Respuesta con transaccion Pendiente WOMPI YA QUE SE DAN RESPUESTAS PENDIENTES PARA DEBITOS AUTOMATICOS"

        #endregion "Funciones de respuesta pasarela de pago"
    }
}
