/*
 * Builds the receipt data shown to a customer after a Datafast payment comes back in the
 * self-registration shop page, with one method for an approved payment and one for a pending one.
 * Each method loads the gym and the branch currency and fills a new eRespPago with gym, client,
 * transaction and plan details. It computes the total and tax from the transaction detail and
 * turns the franchise code into a display name. It builds the start date and the redirect URLs
 * from the current HTTP request. Both methods are static, share no state and read
 * HttpContext.Current, so they only work while a web request is being handled.
 */
using CKEditor.NET;
using Errores;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Fills the receipt for an approved payment, with both the payment and the automatic-debit
        /// sections marked approved. The debit message depends on the saved card token and on
        /// automaticDebit. Motivo is left empty when datos is null.
        /// </summary>
        private static eRespPago getAnswerPayApprovedDatafast(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, Dictionary<string, object> datos, string tarjetaTokenizada, int automaticDebit)
        {
            dLogs dlog = new dLogs();
            eRespPago datosResp = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones fn = new Solnotra.NorriVo.AppCode.Funciones();
            GimnasioBll gymbll = new GimnasioBll();
            // The gym is looked up by the detail's gym id and is read again further down for NIT,
            // business name, contact and redirect pages.
            gim_gimnasio gym = gymbll.GetGymById(TranDet.cdgimnasio);
            string simboloMonetario = "$";
            SucursalesBll sucBLL = new SucursalesBll();
            DataTable tbdatosDivisa = sucBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            // The currency symbol comes only from the first row of the branch currency table, and
            // only when it is non-empty. With no rows, a null table or a blank symbol, the default
            // "$" stays.
            if (tbdatosDivisa != null && tbdatosDivisa.Rows.Count > 0 && tbdatosDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simboloMonetario = tbdatosDivisa.Rows[0]["div_strSimbolo"].ToString();
            }
            // llenando datos generales
            datosResp.ResultadoTran = "TRANSACCIÓN APROBADA";
            datosResp.MensajeNuevo = "Su pago ha sido realizado con éxito";
            datosResp.boton = "0";
            datosResp.IdGym = gym.cdgimnasio.ToString();
            datosResp.Nit = gym.gim_nit;
            datosResp.RazonSocial = gym.gim_razon_social;
            datosResp.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";
            datosResp.FechaSubs = Tran.tran_dtmFecha.ToString();
            // The debit is reported approved only when a non-empty token was passed and
            // automaticDebit is exactly 2. For example, automaticDebit 1 with a token still gives
            // the rejected message.
            if (tarjetaTokenizada != null && tarjetaTokenizada != "" && automaticDebit == 2)
            {
                datosResp.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
            }
            else
            {
                datosResp.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            }

            decimal valor = 0;
            decimal iva = 0;
            // el if que viene solucionado que si postventa tiene un valor y el valor es mayor a 0
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                iva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valor = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            // "N2" gives two decimals with group separators from the current culture, and the
            // branch symbol is put in front.
            datosResp.Valor = simboloMonetario + valor.ToString("N2");
            datosResp.Iva = simboloMonetario + iva.ToString("N2");
            datosResp.Fecha = Tran.tran_dtmFecha.ToString();
            // Known franchise or bank codes become display names, and some codes share a name. Any
            // other code is shown as it was received.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS": datosResp.Franquicia = "VISA"; break;
                case "CR_VE": datosResp.Franquicia = "VISA ELECTRON"; break;
                case "CR_CR": datosResp.Franquicia = "CREDENCIAL"; break;
                case "CR_DN": datosResp.Franquicia = "DINERS CLUB"; break;
                case "CR_AM": datosResp.Franquicia = "AMERICAN EXPRESS"; break;
                case "CR_MC": case "RM_MC": datosResp.Franquicia = "MASTERCARD"; break;
                case "TY_EX": datosResp.Franquicia = "TARJETA ÉXITO"; break;
                case "_PSE_": datosResp.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)"; break;
                case "SFPAY": datosResp.Franquicia = "SAFETY PAY"; break;
                case "T1_BC": datosResp.Franquicia = "BANCOLOMBIA"; break;
                case "T1_CV": datosResp.Franquicia = "CONAVI"; break;
                case "AV_AV": datosResp.Franquicia = "AV VILLAS"; break;
                case "AV_BP": datosResp.Franquicia = "BANCO POPULAR"; break;
                case "AV_BB": datosResp.Franquicia = "BANCO BOGOTÁ"; break;
                case "AV_BO": datosResp.Franquicia = "BANCO OCCIDENTE"; break;
                case "_VBV_": case "V_VBV": datosResp.Franquicia = "VERIFIED BY VISA"; break;
                case "_MSC_": datosResp.Franquicia = "MASTERCARD SECURECODE"; break;
                default: datosResp.Franquicia = Tran.tran_strCodigoFranquicia; break;
            }
            datosResp.Banco = Tran.tran_strNombreBanco;
            datosResp.Descripcion = "PROCESO DE REGISTRO";
            datosResp.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // The same authorization value is used for the receipt number, the subscription
            // receipt and the CUS field.
            datosResp.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            datosResp.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            datosResp.Recibo = Tran.tran_strAutorizacion_CUS;
            datosResp.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address the server saw the request come from.
            datosResp.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // When datos is given, the reason is read dynamically from the "description" member of
            // its "result" entry.
            datosResp.Motivo = datos == null ? "" : ((dynamic)datos["result"])["description"];
            datosResp.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            datosResp.Correo = cli.cli_mail;
            datosResp.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            datosResp.MedioPago = Tran.tran_strMedioPago;
            datosResp.Plan = TranDet.det_strNombrePlan;
            datosResp.Sucursal = TranDet.det_strNombreSucursal;
            // When the branch counts as in pre-opening, a fixed text replaces the actual start
            // date.
            if (fn.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                datosResp.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                // "D" is the long date pattern of the current culture.
                datosResp.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            datosResp.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
            datosResp.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath
                                             + (gym.gim_urlRegistro != null ? gym.gim_urlRegistro : "");
            return datosResp;
        }

        /// <summary>
        /// Fills the receipt for a pending payment, with both the payment and the automatic-debit
        /// sections marked pending, whatever the card token is. The other fields are worked out the
        /// same way as for an approved payment.
        /// </summary>
        private static eRespPago getAnswerPayPendingDatafast(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, Dictionary<string, object> datos)
        {
            dLogs dlog = new dLogs();
            eRespPago datosResp = new eRespPago();
            Solnotra.NorriVo.AppCode.Funciones fn = new Solnotra.NorriVo.AppCode.Funciones();
            GimnasioBll gymbll = new GimnasioBll();
            gim_gimnasio gym = gymbll.GetGymById(TranDet.cdgimnasio);
            string simboloMonetario = "$";
            SucursalesBll sucBLL = new SucursalesBll();
            DataTable tbdatosDivisa = sucBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            // As with approval, "$" is kept unless the first currency row has a non-empty symbol.
            if (tbdatosDivisa != null && tbdatosDivisa.Rows.Count > 0 && tbdatosDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simboloMonetario = tbdatosDivisa.Rows[0]["div_strSimbolo"].ToString();
            }
            datosResp.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            datosResp.MensajeNuevo = "Su pago se encuentra pendiente";
            datosResp.boton = "0";
            datosResp.IdGym = gym.cdgimnasio.ToString();
            datosResp.Nit = gym.gim_nit;
            datosResp.RazonSocial = gym.gim_razon_social;
            datosResp.FechaSubs = Tran.tran_dtmFecha.ToString();
            datosResp.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
            datosResp.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";
            decimal valor = 0;
            decimal iva = 0;
            // The amount and tax add the admin charge only when an admin cashing id above zero is
            // present. For example, CI 50 and SI 42 with no admin charge give valor 50.00 and iva
            // 8.00.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                iva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valor = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            datosResp.Valor = simboloMonetario + valor.ToString("N2");
            datosResp.Iva = simboloMonetario + iva.ToString("N2");
            datosResp.Fecha = Tran.tran_dtmFecha.ToString();
            // Each code is mapped to the same display name as for an approved payment, and codes
            // not in the list are shown as they are.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS": datosResp.Franquicia = "VISA"; break;
                case "CR_VE": datosResp.Franquicia = "VISA ELECTRON"; break;
                case "CR_CR": datosResp.Franquicia = "CREDENCIAL"; break;
                case "CR_DN": datosResp.Franquicia = "DINERS CLUB"; break;
                case "CR_AM": datosResp.Franquicia = "AMERICAN EXPRESS"; break;
                case "CR_MC": case "RM_MC": datosResp.Franquicia = "MASTERCARD"; break;
                case "TY_EX": datosResp.Franquicia = "TARJETA ÉXITO"; break;
                case "_PSE_": datosResp.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)"; break;
                case "SFPAY": datosResp.Franquicia = "SAFETY PAY"; break;
                case "T1_BC": datosResp.Franquicia = "BANCOLOMBIA"; break;
                case "T1_CV": datosResp.Franquicia = "CONAVI"; break;
                case "AV_AV": datosResp.Franquicia = "AV VILLAS"; break;
                case "AV_BP": datosResp.Franquicia = "BANCO POPULAR"; break;
                case "AV_BB": datosResp.Franquicia = "BANCO BOGOTÁ"; break;
                case "AV_BO": datosResp.Franquicia = "BANCO OCCIDENTE"; break;
                case "_VBV_": case "V_VBV": datosResp.Franquicia = "VERIFIED BY VISA"; break;
                case "_MSC_": datosResp.Franquicia = "MASTERCARD SECURECODE"; break;
                default: datosResp.Franquicia = Tran.tran_strCodigoFranquicia; break;
            }
            datosResp.Banco = Tran.tran_strNombreBanco;
            datosResp.Descripcion = "PROCESO DE REGISTRO";
            datosResp.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            datosResp.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            datosResp.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            datosResp.Recibo = Tran.tran_strAutorizacion_CUS;
            datosResp.Referencia = Tran.tran_strReferencia;
            datosResp.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Here datos is read with no null check, so it must contain a "result" entry that has
            // a "description" member.
            datosResp.Motivo = ((dynamic)datos["result"])["description"];
            datosResp.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            datosResp.Correo = cli.cli_mail;
            datosResp.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            datosResp.MedioPago = Tran.tran_strMedioPago;
            datosResp.Plan = TranDet.det_strNombrePlan;
            datosResp.Sucursal = TranDet.det_strNombreSucursal;
            // A branch in pre-opening shows the fixed opening text instead of the long-format
            // start date.
            if (fn.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                datosResp.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                datosResp.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            datosResp.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
            // The register URL is built from the current request authority and application path,
            // plus the gym's registration path or nothing when that path is null.
            datosResp.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath
                                             + (gym.gim_urlRegistro != null ? gym.gim_urlRegistro : "");
            return datosResp;
        }
    }
}
