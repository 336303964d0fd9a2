/*
 * Turns a stored transaction, its detail row and the client record into an eRespPago receipt, with
 * one builder each for approved, pending and rejected outcomes, and exposes two web methods for
 * the Mercado Pago flow. The three builders run the same steps. They load the gym, pick the branch
 * currency symbol, compute the total and tax text, and map the franchise code. Then they fill
 * client and gym contact fields and choose redirect links from the renueve flag. They differ only
 * in their status wording. NotificacionesMercadoPago returns the gateway URL when the gym's
 * gateway has code "05". GetDataTransactionNotificacionesMP passes a notification's reference,
 * payment id and status to processTransactionMercadoPago.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using DAL = NorriVo.Core.DAL;
using Core = NorriVo.Core;
using Mercadopago.DataStructures.Payment;
using Mercadopago.DataStructures.Preference;
using Mercadopago.Exceptions;
using MercadoPago.Common;
using MercadoPago.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.Cliente.Principal;
using System;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Services;
using Errores;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        #region NotificacionMercadoPago

        /// <summary>
        /// Builds the approved-outcome receipt. Every value is read from the arguments or from
        /// lookups keyed by TranDet.cdgimnasio, so Tran, TranDet and cli must be non-null.
        /// GetGymById must also find the gym, because gym is dereferenced with no check.
        /// HttpContext.Current is read for the client address and the redirect links, so this only
        /// works inside a live request.
        /// </summary>
        private static eRespPago getAnswerPayApprovedMercadoPago(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            Errores.dLogs dlogs = new Errores.dLogs();

            eRespPago respuesta = new eRespPago();
            Funciones funciones = new Funciones();

            GimnasioBll objGymBll = new GimnasioBll();
            DAL.gim_gimnasio gym = objGymBll.GetGymById(TranDet.cdgimnasio);

            string divisa = "$";
            Core.BLL.SucursalesBll objSucursalBll = new Core.BLL.SucursalesBll();
            // The currency symbol comes from the first row of the branch lookup for the gym and
            // TranDet.det_intIdSucursal. A null table, no rows or an empty div_strSimbolo all keep
            // the default "$".
            DataTable res = objSucursalBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (res != null && res.Rows.Count > 0 && res.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisa = res.Rows[0]["div_strSimbolo"].ToString();
            }

            respuesta.ResultadoTran = "TRANSACCIÓN APROBADA";
            respuesta.MensajeNuevo = "Su pago ha sido realizado con éxito";
            respuesta.boton = "0";
            respuesta.IdGym = gym.cdgimnasio.ToString();
            respuesta.Nit = gym.gim_nit;
            respuesta.RazonSocial = gym.gim_razon_social;
            respuesta.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";

            // A non-empty tran_strTokenUtilizado picks the accepted debit-enrollment message, and
            // null or "" picks the refused one. The token stored with the transaction therefore
            // decides the subscription wording here.
            if (Tran.tran_strTokenUtilizado != null && Tran.tran_strTokenUtilizado != "")
            {
                respuesta.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
            }
            else
            {
                respuesta.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            }

            decimal vlrTotal, iva;
            vlrTotal = 0;
            iva = 0;

            // Only a positive det_intAdminCashingId counts as a linked admin-cashing charge. In
            // that case the total is the sum of both _CI values, and the tax is the sum of each
            // _CI minus _SI gap. Example: Valor_CI 119, Valor_SI 100, ValorAdmin_CI 11.9 and
            // ValorAdmin_SI 10 give a total of 130.9 and a tax of 19 + 1.9 = 20.9. Without the
            // charge, the same detail gives a total of 119 and a tax of 19.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                vlrTotal = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                iva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                vlrTotal = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // N2 always prints two decimals using the current culture's separators, and the symbol
            // is prefixed with no space. For example, 130.9 with "$" becomes "$130.90" under a
            // culture with dot decimals.
            respuesta.Valor = divisa + vlrTotal.ToString("N2");
            respuesta.Iva = divisa + iva.ToString("N2");

            // The parameterless DateTime.ToString() is used, so the layout of Fecha follows the
            // server's current culture.
            respuesta.Fecha = Tran.tran_dtmFecha.ToString();

            // Translates the stored franchise code into a display name. Some codes share a label:
            // "CR_MC" and "RM_MC" give the same name, and so do "_VBV_" and "V_VBV". Any unlisted
            // code, including "", is shown as it stands. A null code also falls to default and
            // leaves Franquicia null.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    respuesta.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respuesta.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respuesta.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respuesta.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respuesta.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respuesta.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    respuesta.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    respuesta.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    respuesta.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    respuesta.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respuesta.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    respuesta.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respuesta.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respuesta.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respuesta.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    respuesta.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respuesta.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respuesta.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respuesta.Banco = Tran.tran_strNombreBanco;
            respuesta.Descripcion = "PROCESO DE REGISTRO";
            respuesta.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respuesta.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            respuesta.Recibo = Tran.tran_intTransactionId.ToString();
            respuesta.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the direct peer of the current request, so behind a
            // proxy it holds the proxy's address.
            respuesta.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            respuesta.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // Name parts are joined with single spaces and no null check. String concatenation
            // treats null as empty, so a missing second surname leaves a trailing space.
            respuesta.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respuesta.Correo = cli.cli_mail;
            respuesta.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            respuesta.MedioPago = Tran.tran_strMedioPago;
            respuesta.Plan = TranDet.det_strNombrePlan;
            respuesta.Sucursal = TranDet.det_strNombreSucursal;
            // Convert.ToInt32 turns the branch id into the int that sucursalEnPreapertura takes.
            // When that check returns true for the branch and the client's gym, a fixed text
            // replaces the start date. Otherwise the date is printed in the culture's long-date
            // pattern ("D").
            if (funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respuesta.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respuesta.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // renueve chooses the home link. When true, the link is built from the current
            // request's scheme and host, the application path, and the client principal page with
            // the gym id in the query. When false, the gym's stored gim_PaginaRedirectInicio is
            // used. The register link is built the same way in both branches: a null
            // gim_urlRegistro counts as empty, so that link then ends at the application path.
            if (renueve)
            {
                respuesta.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio;
                respuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }
            else
            {
                respuesta.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
                respuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }

            return respuesta;
        }

        /// <summary>
        /// Builds the pending-outcome receipt using the same lookups, amount rule, franchise
        /// mapping and redirect links as the approved builder. The headline and both status
        /// messages are fixed pending texts, so the stored token plays no part.
        /// </summary>
        private static eRespPago getAnswerPayPendingMercadoPago(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            Errores.dLogs dlogs = new Errores.dLogs();

            eRespPago respuesta = new eRespPago();
            Funciones funciones = new Funciones();

            GimnasioBll objGymBll = new GimnasioBll();
            DAL.gim_gimnasio gym = objGymBll.GetGymById(TranDet.cdgimnasio);

            string divisa = "$";
            Core.BLL.SucursalesBll objSucursalBll = new Core.BLL.SucursalesBll();
            DataTable res = objSucursalBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (res != null && res.Rows.Count > 0 && res.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisa = res.Rows[0]["div_strSimbolo"].ToString();
            }

            respuesta.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            respuesta.MensajeNuevo = "Su pago se encuentra pendiente";
            respuesta.boton = "0";
            respuesta.IdGym = gym.cdgimnasio.ToString();
            respuesta.Nit = gym.gim_nit;
            respuesta.RazonSocial = gym.gim_razon_social;
            respuesta.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
            respuesta.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";

            decimal vlrTotal, iva;
            vlrTotal = 0;
            iva = 0;

            // Same total and tax rule as in the approved builder: a positive admin-cashing id adds
            // the admin _CI amount to the total and the admin _CI minus _SI gap to the tax.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                vlrTotal = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                iva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                vlrTotal = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            respuesta.Valor = divisa + vlrTotal.ToString("N2");
            respuesta.Iva = divisa + iva.ToString("N2");

            respuesta.Fecha = Tran.tran_dtmFecha.ToString();

            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    respuesta.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respuesta.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respuesta.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respuesta.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respuesta.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respuesta.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    respuesta.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    respuesta.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    respuesta.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    respuesta.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respuesta.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    respuesta.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respuesta.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respuesta.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respuesta.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    respuesta.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respuesta.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respuesta.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respuesta.Banco = Tran.tran_strNombreBanco;
            respuesta.Descripcion = "PROCESO DE REGISTRO";
            respuesta.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            respuesta.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respuesta.Recibo = Tran.tran_intTransactionId.ToString();
            respuesta.Referencia = Tran.tran_strReferencia;
            respuesta.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            respuesta.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respuesta.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respuesta.Correo = cli.cli_mail;
            respuesta.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            respuesta.MedioPago = Tran.tran_strMedioPago;
            respuesta.Plan = TranDet.det_strNombrePlan;
            respuesta.Sucursal = TranDet.det_strNombreSucursal;
            if (funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respuesta.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respuesta.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // Redirect rules match the approved builder. A change to link building has to be made
            // in all three builders for them to stay the same.
            if (renueve)
            {
                respuesta.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio;
                respuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }
            else
            {
                respuesta.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
                respuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }

            return respuesta;
        }

        /// <summary>
        /// Builds the rejected-outcome receipt with the approved builder's steps. Only the rejected
        /// headlines and messages differ, and they are fixed whatever token is stored.
        /// </summary>
        private static eRespPago getAnswerPayRejectedMercadoPago(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            Errores.dLogs dlogs = new Errores.dLogs();

            eRespPago respuesta = new eRespPago();
            Funciones funciones = new Funciones();

            GimnasioBll objGymBll = new GimnasioBll();
            DAL.gim_gimnasio gym = objGymBll.GetGymById(TranDet.cdgimnasio);

            string divisa = "$";
            Core.BLL.SucursalesBll objSucursalBll = new Core.BLL.SucursalesBll();
            DataTable res = objSucursalBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (res != null && res.Rows.Count > 0 && res.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisa = res.Rows[0]["div_strSimbolo"].ToString();
            }

            respuesta.ResultadoTran = "TRANSACCIÓN RECHAZADO";
            respuesta.MensajeNuevo = "Su pago fue rechazado";
            respuesta.boton = "0";
            respuesta.IdGym = gym.cdgimnasio.ToString();
            respuesta.Nit = gym.gim_nit;
            respuesta.RazonSocial = gym.gim_razon_social;
            respuesta.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            respuesta.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";

            decimal vlrTotal, iva;
            vlrTotal = 0;
            iva = 0;

            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                vlrTotal = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                iva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                vlrTotal = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            respuesta.Valor = divisa + vlrTotal.ToString("N2");
            respuesta.Iva = divisa + iva.ToString("N2");

            respuesta.Fecha = Tran.tran_dtmFecha.ToString();

            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    respuesta.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respuesta.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respuesta.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respuesta.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respuesta.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respuesta.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    respuesta.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    respuesta.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    respuesta.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    respuesta.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respuesta.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    respuesta.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respuesta.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respuesta.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respuesta.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    respuesta.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respuesta.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respuesta.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respuesta.Banco = Tran.tran_strNombreBanco;
            respuesta.Descripcion = "PROCESO DE REGISTRO";
            respuesta.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            respuesta.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respuesta.Recibo = Tran.tran_intTransactionId.ToString();
            respuesta.Referencia = Tran.tran_strReferencia;
            respuesta.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Motivo joins the stored reason code and reason text with a single space.
            respuesta.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respuesta.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respuesta.Correo = cli.cli_mail;
            respuesta.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            respuesta.MedioPago = Tran.tran_strMedioPago;
            respuesta.Plan = TranDet.det_strNombrePlan;
            respuesta.Sucursal = TranDet.det_strNombreSucursal;
            if (funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respuesta.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respuesta.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            if (renueve)
            {
                respuesta.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio;
                respuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }
            else
            {
                respuesta.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
                respuesta.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }

            return respuesta;
        }

        /// <summary>
        /// Returns the Mercado Pago endpoint for a gym. The gateway record decides the outcome.
        /// With no gateway configured, the method throws "No se encontro pasarela configurada". A
        /// gateway whose Code is not "05" throws the configuration error. Only code "05" yields a
        /// result. idbranch is used only in the data-commerce lookup at the top.
        /// </summary>
        [WebMethod]
        public static MercadoPagoEnvio NotificacionesMercadoPago(int cdgimnasio, int idbranch)
        {
            DataCommerceBll objDataCommerceBll = new DataCommerceBll(cdgimnasio);
            eDataCommerce dataCommerce = new eDataCommerce();

            //valida si el medio de pago es mercadopago
            dataCommerce = objDataCommerceBll.getByGymBranchPaymentMethodMP(cdgimnasio, idbranch);

            //busca la pasarela para el GYM
            PaymentGatewayBll objPaymenGateway = new PaymentGatewayBll(cdgimnasio);
            PaymentGateway paymenGateway = new PaymentGateway();
            paymenGateway = objPaymenGateway.getPaymenGatewayByGym(cdgimnasio);

            //verificar si en la pasarela esta configurada Mercado Pago
            if (paymenGateway != null)
            {
                //Busco en la pasarela el método de pago Mercado Pago y obtengo la data del mismo
                if (paymenGateway.Code == "05")
                {
                    // The URL is UrlApi from the gym's gateway method, read through Funciones.
                    // acces_token is always sent back empty, so the caller receives only the URL.
                    Funciones funciones = new Funciones();
                    var _MercadoPagoMethod = funciones.getPaymenGatewayCodeByGym(cdgimnasio);
                    string _initPoint = _MercadoPagoMethod.UrlApi;
                    MercadoPagoEnvio mercado = new MercadoPagoEnvio();
                    mercado.url = _initPoint;
                    mercado.acces_token = string.Empty;
                    return mercado;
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
        /// Entry point for Mercado Pago notifications. It reuses processTransactionMercadoPago with
        /// fixed values: third argument false, an empty date, renueve false, debit-to-account false
        /// and an empty preference id. Only referencia, cdgimnasio, payment_id and estadoPago come
        /// from the caller.
        /// </summary>
        [WebMethod]
        public static eRespPago GetDataTransactionNotificacionesMP(int cdgimnasio, string referencia, string payment_id, string estadoPago)
        {
            try
            {
                return processTransactionMercadoPago(referencia, cdgimnasio, false, "", false, false, payment_id, "", estadoPago);
            }
            catch (Exception ex)
            {
                // Any failure is written through dLogs and then thrown again, so the web-method
                // caller still receives the error.
                Errores.dLogs dlogs = new Errores.dLogs();
                dlogs.EscribirError(ex);
                throw ex;
            }

        }
        #endregion

    }
}
