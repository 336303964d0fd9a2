/*
 * Builds the receipt data shown to a client when an Openpay transaction from the self-registration
 * shop comes back as pending or rejected. Both methods follow the same path: load the gym named in
 * the transaction detail, look up the branch's currency symbol, set the status texts, compute the
 * charged amount and its tax, turn the card or bank code into a display name, then copy payer,
 * plan, branch and redirect data into a new eRespPago. They share no state; each call builds its
 * own business-layer objects, and they differ only in the status and message texts.
 */
using System;
using System.Web;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Errores;
using System.Data;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the pending-payment receipt from the stored transaction header, its detail row
        /// and the client; the gym is loaded from TranDet.cdgimnasio, not from the client record.
        /// </summary>
        private static eRespPago getAnswerPayPendingOpenpay(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {
            dLogs Errores = new dLogs();
            eRespPago response = new eRespPago();

            Funciones utilidad = new Funciones();

            GimnasioBll GimnasioBll = new GimnasioBll();

            //Traer el gimnasio de la prueba
            gim_gimnasio gimRestable = GimnasioBll.GetGymById(TranDet.cdgimnasio);

            ////************************Buscar la divisa usada en la sucursal******************************
            string nombreDivisa = "$";

            // Currency symbol defaults to "$" and is replaced only when the branch query returns
            // at least one row whose div_strSimbolo is not empty; only the first row is read.
            SucursalesBll Sucur = new SucursalesBll();
            DataTable dtDatos = Sucur.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dtDatos != null && dtDatos.Rows.Count > 0)
            {
                if (dtDatos.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    nombreDivisa = dtDatos.Rows[0]["div_strSimbolo"].ToString();
                }
            }
            //********************************************************

            //--RESPONSE PENDIENTE
            response.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            // These texts and the "SUBSCRIPCIÓN PENDIENTE" pair below are the only values that
            // differ from the rejected variant further down.
            response.MensajeNuevo = "Su pago se encuentra pendiente";
            response.boton = "0";
            response.IdGym = gimRestable.cdgimnasio + "";
            response.Nit = gimRestable.gim_nit;
            response.RazonSocial = gimRestable.gim_razon_social;
            // Both receipt dates use DateTime.ToString() with no format, so their text follows the
            // server's current culture.
            response.FechaSubs = Tran.tran_dtmFecha.ToString();
            response.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
            response.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";

            decimal valorPagado;
            decimal vrTotalIva;

            valorPagado = 0;
            vrTotalIva = 0;

            // An admin-cashing id greater than zero means an administration charge was billed with
            // the plan, so both amounts are added together.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {

                // Example: plan _CI 119 and admin _CI 11.90 give a paid value of 130.90.
                valorPagado = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);

                // Tax is each _CI value minus its _SI value, summed: with plan 119/100 and admin
                // 11.90/10 this gives 19 + 1.90 = 20.90.
                vrTotalIva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                // Without an admin charge only the plan values count, e.g. 119 and 100 give a paid
                // value of 119 and tax of 19.
                valorPagado = TranDet.det_dcmValor_CI;

                vrTotalIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // "N2" uses the current culture's separators and two decimals, so 1234.5 shows as
            // "$1,234.50" under en-US.
            response.Valor = nombreDivisa + valorPagado.ToString("N2");
            response.Iva = nombreDivisa + vrTotalIva.ToString("N2");
            response.Fecha = Tran.tran_dtmFecha.ToString();

            // Turns the stored franchise or bank code into a readable name; several codes can
            // share one name, as the two Mastercard codes do.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    response.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    response.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    response.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    response.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    response.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    response.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    response.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    response.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    response.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    response.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    response.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    response.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    response.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    response.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    response.Franquicia = "BANCO OCCIDENTE";
                    break;
                // Both of these codes show the same 3-D Secure name.
                case "_VBV_": //VISA SECURECODE
                case "V_VBV": //VISA SECURECODE
                    response.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_": //MASTERCARD SECURECODE
                    response.Franquicia = "MASTERCARD SECURECODE";
                    break;
                // Codes not listed here are shown to the client exactly as stored.
                default:
                    response.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            response.Banco = Tran.tran_strNombreBanco;
            response.Descripcion = "PROCESO DE REGISTRO";
            response.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";

            // The same authorization value fills the receipt number, the subscription receipt and
            // the CUS field.
            response.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            response.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            response.Recibo = Tran.tran_strAutorizacion_CUS;
            response.Referencia = Tran.tran_strReferencia;
            // The IP recorded is the address of whoever sent the current HTTP request, which
            // requires a live HttpContext.
            response.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Reason code and text are joined with one space; null parts become empty, so a
            // missing reason leaves a single space.
            response.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // Full name is built from given names and both surnames with single spaces; a null
            // surname leaves an extra space rather than failing.
            response.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            response.Correo = cli.cli_mail;
            response.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gimRestable.gim_telefono + " o vía email: " + gimRestable.gim_mail;
            response.MedioPago = Tran.tran_strMedioPago;

            response.Plan = TranDet.det_strNombrePlan;
            response.Sucursal = TranDet.det_strNombreSucursal;

            // When the branch is still in pre-opening, a fixed text replaces the start date
            // because the real opening date is not known here.
            if (utilidad.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                response.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                // "D" is the culture's long date pattern, e.g. "Monday, March 3, 2025" under
                // en-US.
                response.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            response.PageRedirectBegin = gimRestable.gim_PaginaRedirectInicio;
            // Scheme, host and port of the current request, then the application path, then the
            // gym's registration URL appended directly; the stored value must supply any
            // separating slash, and a null value adds nothing.
            response.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
            + HttpContext.Current.Request.ApplicationPath
            + (gimRestable.gim_urlRegistro == null ? "" : gimRestable.gim_urlRegistro);

            return response;
        }

        /// <summary>
        /// Builds the rejected-payment receipt; apart from the status and message texts it fills
        /// every field exactly as the pending variant does, so a change to one usually belongs in
        /// both.
        /// </summary>
        private static eRespPago getAnswerPayRejectedOpenpay(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {
            dLogs Errores = new dLogs();
            eRespPago response = new eRespPago();

            Funciones utilidad = new Funciones();

            GimnasioBll GimnasioBll = new GimnasioBll();

            //Traer el gimnasio de la prueba
            gim_gimnasio gimRestable = GimnasioBll.GetGymById(TranDet.cdgimnasio);

            ////************************Buscar la divisa usada en la sucursal******************************
            string nombreDivisa = "$";

            // Same branch currency lookup as the pending variant: first row only, and "$" unless a
            // non-empty symbol is found.
            SucursalesBll Sucur = new SucursalesBll();
            DataTable dtDatos = Sucur.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dtDatos != null && dtDatos.Rows.Count > 0)
            {
                if (dtDatos.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    nombreDivisa = dtDatos.Rows[0]["div_strSimbolo"].ToString();
                }
            }
            //********************************************************

            //--RESPONSE RECHAZADA
            response.ResultadoTran = "TRANSACCIÓN RECHAZADA";
            // Rejection wording for both the one-off payment and the automatic-debit enrolment.
            response.MensajeNuevo = "Su pago fue rechazado";
            response.boton = "0";
            response.IdGym = gimRestable.cdgimnasio + "";
            response.Nit = gimRestable.gim_nit;
            response.RazonSocial = gimRestable.gim_razon_social;
            response.FechaSubs = Tran.tran_dtmFecha.ToString();
            response.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            response.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";

            decimal valorPagado;
            decimal vrTotalIva;

            valorPagado = 0;
            vrTotalIva = 0;

            // Amount and tax follow the same rule as above: the admin charge is included only when
            // an admin-cashing id greater than zero is present.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {

                valorPagado = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);

                // Tax is the plan difference plus the admin difference between _CI and _SI values.
                vrTotalIva = Convert.ToDecimal(TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valorPagado = TranDet.det_dcmValor_CI;

                vrTotalIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // Formatted with the branch symbol and two decimals in the current culture.
            response.Valor = nombreDivisa + valorPagado.ToString("N2");
            response.Iva = nombreDivisa + vrTotalIva.ToString("N2");
            response.Fecha = Tran.tran_dtmFecha.ToString();

            // The code-to-name table must be kept identical to the one in the pending method so
            // both receipts show the same names.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    response.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    response.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    response.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    response.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    response.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    response.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    response.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    response.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    response.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    response.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    response.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    response.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    response.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    response.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    response.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_": //VISA SECURECODE
                case "V_VBV": //VISA SECURECODE
                    response.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_": //MASTERCARD SECURECODE
                    response.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    response.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            // Bank name is copied as stored, with no mapping.
            response.Banco = Tran.tran_strNombreBanco;
            response.Descripcion = "PROCESO DE REGISTRO";
            response.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";

            response.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            response.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            response.Recibo = Tran.tran_strAutorizacion_CUS;
            response.Referencia = Tran.tran_strReferencia;
            response.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            response.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            response.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            response.Correo = cli.cli_mail;
            response.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gimRestable.gim_telefono + " o vía email: " + gimRestable.gim_mail;
            response.MedioPago = Tran.tran_strMedioPago;

            response.Plan = TranDet.det_strNombrePlan;
            response.Sucursal = TranDet.det_strNombreSucursal;

            // The pre-opening check takes the branch id from the transaction detail and the gym id
            // from the client record.
            if (utilidad.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                response.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                response.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            response.PageRedirectBegin = gimRestable.gim_PaginaRedirectInicio;
            // Registration link is rebuilt from the current request's host and application path
            // plus the gym's stored registration path.
            response.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                                          + HttpContext.Current.Request.ApplicationPath
                                                          + (gimRestable.gim_urlRegistro == null ? "" : gimRestable.gim_urlRegistro);

            // The caller receives a fully populated receipt; no field here depends on the payment
            // gateway's live response.
            return response;
        }
    }
}
