/*
 * Builds the customer-facing receipt (an eRespPago) for a Datafast payment in three variants:
 * approved, pending and rejected. Each static helper loads the gym by the detail's gym id and the
 * branch currency symbol, then sets the status texts. It also computes the charged amount and its
 * tax share, turns the franchise code into a display name, copies client and transaction fields,
 * and builds the redirect URLs. The three helpers differ only in their status wording; the
 * approved one also picks the automatic-debit message from the tokenized card and debit flag. No
 * state is shared between calls, but every helper reads HttpContext.Current, so it must run inside
 * a web request.
 */
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Fills the receipt for an approved payment from the stored transaction (Tran), its detail
        /// line (TranDet), the client row and the gateway reply in datos. Only this variant takes
        /// tarjetaTokenizada and automaticDebit, which decide whether the subscription message
        /// reports the automatic debit as accepted. The result is built fresh on each call and
        /// returned without being stored.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerPayApprovedDatafast(global::NorriVo.Core.DAL.PEL_Transaccion Tran, global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, global::NorriVo.Core.DAL.gim_clientes cli, Dictionary<string, object> datos, string tarjetaTokenizada, int automaticDebit)
        {
            Errores.dLogs miLog = new Errores.dLogs();
            global::NorriVo.Core.Entidades.eRespPago Answer = new global::NorriVo.Core.Entidades.eRespPago();
            Funciones objFun = new Funciones();
            global::NorriVo.Core.BLL.GimnasioBll gimBLL = new global::NorriVo.Core.BLL.GimnasioBll();
            // The gym is looked up by the detail's gym id. Its NIT, business name, phone, mail and
            // redirect settings feed several fields below, so this row must exist for the method
            // to finish.
            global::NorriVo.Core.DAL.gim_gimnasio gimGet = gimBLL.GetGymById(TranDet.cdgimnasio);
            // "$" stays the symbol unless the branch currency query returns at least one row whose
            // div_strSimbolo is non-empty. Only the first row is read, and an empty symbol there
            // keeps the default.
            string symbol = "$";
            global::NorriVo.Core.BLL.SucursalesBll suBLL = new global::NorriVo.Core.BLL.SucursalesBll();
            DataTable suDivisa = suBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (suDivisa != null && suDivisa.Rows.Count > 0)
            {
                if (suDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    symbol = suDivisa.Rows[0]["div_strSimbolo"].ToString();
                }
            }
            Answer.ResultadoTran = "TRANSACCIÓN APROBADA";
            Answer.MensajeNuevo = "Su pago ha sido realizado con éxito";
            Answer.boton = "0";
            Answer.IdGym = gimGet.cdgimnasio.ToString();
            Answer.Nit = gimGet.gim_nit;
            Answer.RazonSocial = gimGet.gim_razon_social;
            // The subscription result text here is always the approved wording. Only
            // MensajeNuevoSubs below depends on the card and debit check.
            Answer.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";
            Answer.FechaSubs = Tran.tran_dtmFecha.ToString();
            // The debit message is approved only when a non-empty tokenized card is present and
            // automaticDebit equals exactly 2. For example, a token with automaticDebit 1, or a
            // null token with 2, both get the rejected wording.
            if (tarjetaTokenizada != null && tarjetaTokenizada != "" && automaticDebit == 2)
            {
                Answer.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
            }
            else
            {
                Answer.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            }
            decimal valor;
            decimal vIva;
            //Para saber si solicitó cobrar administración de medio de pago
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                // An admin-cashing id above zero means the payment-method admin fee is added.
                // Example: plan _CI 100.00, _SI 84.03, admin _CI 5.00, admin _SI 4.20 gives valor
                // 105.00 and vIva (100.00-84.03)+(5.00-4.20) = 15.97+0.80 = 16.77.
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                vIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                // Without the admin fee only the plan is counted. With _CI 100.00 and _SI 84.03,
                // valor is 100.00 and vIva is 15.97.
                valor = TranDet.det_dcmValor_CI;
                vIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            // "N2" uses the current culture's group and decimal separators with two decimals, so
            // 1234.5 may show as "$1,234.50" or "$1.234,50" depending on the server culture.
            Answer.Valor = symbol + valor.ToString("N2");
            Answer.Iva = symbol + vIva.ToString("N2");
            Answer.Fecha = Tran.tran_dtmFecha.ToString();
            // Known gateway franchise codes map to readable names, and some pairs share one name
            // (CR_MC/RM_MC, _VBV_/V_VBV). Any other code, null included, is shown exactly as
            // received.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    Answer.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    Answer.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    Answer.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    Answer.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    Answer.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    Answer.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    Answer.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    Answer.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    Answer.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    Answer.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    Answer.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    Answer.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    Answer.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    Answer.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    Answer.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    Answer.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    Answer.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    Answer.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            Answer.Banco = Tran.tran_strNombreBanco;
            Answer.Descripcion = "PROCESO DE REGISTRO";
            Answer.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // The same authorization value fills the subscription receipt, the authorization and
            // the payment receipt fields.
            Answer.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            Answer.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            Answer.Recibo = Tran.tran_strAutorizacion_CUS;
            Answer.Referencia = Tran.tran_strReferencia;
            // The client address comes from the current request's REMOTE_ADDR server variable, so
            // this needs a live HttpContext.
            Answer.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // datos must hold a "result" entry whose value can be indexed by "description"; the
            // dynamic access is resolved only at run time. A missing "result" key throws
            // KeyNotFoundException, and a value that cannot be indexed fails at run time.
            Answer.Motivo = ((dynamic)datos["result"])["description"];
            // The parts are joined with single spaces. A null part becomes an empty string, so a
            // missing second surname leaves a trailing space.
            Answer.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            Answer.Correo = cli.cli_mail;
            Answer.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gimGet.gim_telefono + " o vía email: " + gimGet.gim_mail;
            Answer.MedioPago = Tran.tran_strMedioPago;
            Answer.Plan = TranDet.det_strNombrePlan;
            Answer.Sucursal = TranDet.det_strNombreSucursal;
            // A branch in pre-opening gets a fixed text instead of a date. This check uses the
            // client's gym id, while the gym lookup above uses the detail's gym id.
            if (objFun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                Answer.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                // "D" is the long date pattern of the current culture, so the wording and order
                // depend on the server culture.
                Answer.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            Answer.PageRedirectBegin = gimGet.gim_PaginaRedirectInicio;
            // Joins scheme, host and port from the request URL, the application path and the gym's
            // registration path, with null treated as empty. With ApplicationPath "/app" and
            // registration path "/Registro.aspx" the result ends in "/app/Registro.aspx".
            Answer.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gimGet.gim_urlRegistro == null ? "" : gimGet.gim_urlRegistro);
            return (Answer);
        }

        /// <summary>
        /// Builds the same receipt as the approved variant but with pending wording. It takes no
        /// card or debit arguments, so the subscription message is always the pending text.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerPayPendingDatafast(global::NorriVo.Core.DAL.PEL_Transaccion Tran, global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, global::NorriVo.Core.DAL.gim_clientes cli, Dictionary<string, object> datos)
        {
            Errores.dLogs miLog = new Errores.dLogs();
            global::NorriVo.Core.Entidades.eRespPago Answer = new global::NorriVo.Core.Entidades.eRespPago();
            Funciones objFun = new Funciones();
            global::NorriVo.Core.BLL.GimnasioBll gimBLL = new global::NorriVo.Core.BLL.GimnasioBll();
            global::NorriVo.Core.DAL.gim_gimnasio gimGet = gimBLL.GetGymById(TranDet.cdgimnasio);
            string symbol = "$";
            global::NorriVo.Core.BLL.SucursalesBll suBLL = new global::NorriVo.Core.BLL.SucursalesBll();
            DataTable suDivisa = suBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (suDivisa != null && suDivisa.Rows.Count > 0)
            {
                if (suDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    symbol = suDivisa.Rows[0]["div_strSimbolo"].ToString();
                }
            }
            // Every status field here uses fixed pending wording, and the subscription date still
            // comes from the transaction date.
            Answer.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            Answer.MensajeNuevo = "Su pago se encuentra pendiente";
            Answer.boton = "0";
            Answer.IdGym = gimGet.cdgimnasio.ToString();
            Answer.Nit = gimGet.gim_nit;
            Answer.RazonSocial = gimGet.gim_razon_social;
            Answer.FechaSubs = Tran.tran_dtmFecha.ToString();
            Answer.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
            Answer.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";
            decimal valor;
            decimal vIva;
            // Same amount rule as the approved receipt: the admin fee and its tax share are added
            // only when the admin-cashing id is above zero.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                vIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valor = TranDet.det_dcmValor_CI;
                vIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            Answer.Valor = symbol + valor.ToString("N2");
            Answer.Iva = symbol + vIva.ToString("N2");
            Answer.Fecha = Tran.tran_dtmFecha.ToString();
            // Same franchise mapping as the approved receipt, with unknown codes passed through
            // unchanged.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    Answer.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    Answer.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    Answer.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    Answer.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    Answer.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    Answer.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    Answer.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    Answer.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    Answer.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    Answer.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    Answer.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    Answer.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    Answer.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    Answer.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    Answer.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    Answer.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    Answer.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    Answer.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            Answer.Banco = Tran.tran_strNombreBanco;
            Answer.Descripcion = "PROCESO DE REGISTRO";
            Answer.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            Answer.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            Answer.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            Answer.Recibo = Tran.tran_strAutorizacion_CUS;
            Answer.Referencia = Tran.tran_strReferencia;
            Answer.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // As in the approved receipt, datos must contain "result" with an indexable
            // "description", or this line fails at run time.
            Answer.Motivo = ((dynamic)datos["result"])["description"];
            Answer.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            Answer.Correo = cli.cli_mail;
            Answer.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gimGet.gim_telefono + " o vía email: " + gimGet.gim_mail;
            Answer.MedioPago = Tran.tran_strMedioPago;
            Answer.Plan = TranDet.det_strNombrePlan;
            Answer.Sucursal = TranDet.det_strNombreSucursal;
            // The pre-opening check again uses the client's gym id and the detail's branch id
            // converted to int.
            if (objFun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                Answer.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                Answer.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            Answer.PageRedirectBegin = gimGet.gim_PaginaRedirectInicio;
            // The redirect URL is built from the current request exactly as in the approved
            // receipt.
            Answer.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gimGet.gim_urlRegistro == null ? "" : gimGet.gim_urlRegistro);
            return (Answer);
        }

        /// <summary>
        /// Builds the receipt for a rejected payment. Both the payment and subscription texts say
        /// rejected, whatever the card or debit settings were.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerPayRejectedDatafast(global::NorriVo.Core.DAL.PEL_Transaccion Tran, global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, global::NorriVo.Core.DAL.gim_clientes cli, Dictionary<string, object> datos)
        {
            Errores.dLogs miLog = new Errores.dLogs();
            global::NorriVo.Core.Entidades.eRespPago Answer = new global::NorriVo.Core.Entidades.eRespPago();
            Funciones objFun = new Funciones();
            global::NorriVo.Core.BLL.GimnasioBll gimBLL = new global::NorriVo.Core.BLL.GimnasioBll();
            global::NorriVo.Core.DAL.gim_gimnasio gimGet = gimBLL.GetGymById(TranDet.cdgimnasio);
            string symbol = "$";
            global::NorriVo.Core.BLL.SucursalesBll suBLL = new global::NorriVo.Core.BLL.SucursalesBll();
            DataTable suDivisa = suBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (suDivisa != null && suDivisa.Rows.Count > 0)
            {
                if (suDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    symbol = suDivisa.Rows[0]["div_strSimbolo"].ToString();
                }
            }
            // Rejected wording is fixed for the transaction result, the message and all three
            // subscription fields below.
            Answer.ResultadoTran = "TRANSACCIÓN RECHAZADA";
            Answer.MensajeNuevo = "Su pago fue rechazado";
            Answer.boton = "0";
            Answer.IdGym = gimGet.cdgimnasio.ToString();
            Answer.Nit = gimGet.gim_nit;
            Answer.RazonSocial = gimGet.gim_razon_social;
            Answer.FechaSubs = Tran.tran_dtmFecha.ToString();
            Answer.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            Answer.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            decimal valor;
            decimal vIva;
            //Para saber si solicitó cobrar administración de medio de pago
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                // Same amount rule as the other receipts: with _CI 100.00 and admin _CI 5.00,
                // valor is 105.00 even though the payment was rejected.
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                vIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valor = TranDet.det_dcmValor_CI;
                vIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            // The amount shown is the requested charge formatted with the branch symbol, not an
            // amount actually collected.
            Answer.Valor = symbol + valor.ToString("N2");
            Answer.Iva = symbol + vIva.ToString("N2");
            Answer.Fecha = Tran.tran_dtmFecha.ToString();
            // Same franchise mapping as the other receipts, with unknown codes passed through
            // unchanged.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    Answer.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    Answer.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    Answer.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    Answer.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    Answer.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    Answer.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    Answer.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    Answer.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    Answer.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    Answer.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    Answer.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    Answer.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    Answer.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    Answer.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    Answer.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    Answer.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    Answer.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    Answer.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            Answer.Banco = Tran.tran_strNombreBanco;
            Answer.Descripcion = "PROCESO DE REGISTRO";
            Answer.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            Answer.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            Answer.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            Answer.Recibo = Tran.tran_strAutorizacion_CUS;
            Answer.Referencia = Tran.tran_strReferencia;
            Answer.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // The gateway description is copied as the reason, so here it carries the gateway's
            // explanation of the rejection.
            Answer.Motivo = ((dynamic)datos["result"])["description"];
            Answer.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            Answer.Correo = cli.cli_mail;
            Answer.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gimGet.gim_telefono + " o vía email: " + gimGet.gim_mail;
            Answer.MedioPago = Tran.tran_strMedioPago;
            Answer.Plan = TranDet.det_strNombrePlan;
            Answer.Sucursal = TranDet.det_strNombreSucursal;
            // Even a rejected receipt shows the start date, or the pre-opening text when the
            // branch has not opened yet.
            if (objFun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                Answer.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                Answer.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            Answer.PageRedirectBegin = gimGet.gim_PaginaRedirectInicio;
            // The registration redirect is built the same way as in the other receipts, so the
            // customer can go back to the registration page.
            Answer.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gimGet.gim_urlRegistro == null ? "" : gimGet.gim_urlRegistro);
            return (Answer);
        }
    }
}
