/*
 * Builds the receipt data (eRespPago) shown after a Wompi payment, in one version for approved and
 * one for rejected transactions, and exposes a page web method that fetches a gym's Wompi contract
 * terms. Both builders take the same three records: transaction, transaction detail and client.
 * Each loads the gym by the detail's gym id and takes the currency symbol from the branch,
 * computing the amount and tax from the detail's with-tax and without-tax values. Each then
 * translates the franchise code into a display name and fills in client, contact and redirect
 * fields. The two differ only in their result texts and in how the automatic-debit subscription
 * message is chosen.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Net.Mail;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using Newtonsoft.Json.Linq;
using System.Web.Services;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Approved-payment receipt. tarjetaTokenizada and automaticDebit only affect the
        /// subscription message; every other field comes from Tran, TranDet, cli and the gym looked
        /// up here. It reads the current HttpContext for the IP and redirect URL, so it must run
        /// inside a web request.
        /// </summary>
        private static eRespPago getAnswerPayApprovedWompi(
         PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, string tarjetaTokenizada, int automaticDebit)
        {
            Errores.dLogs log = new Errores.dLogs();
            eRespPago repPago = new eRespPago();
            AppCode.Funciones Func = new AppCode.Funciones();

            GimnasioBll gimBll = new GimnasioBll();
            // Gym is dereferenced below for id, NIT, contact data and redirect pages, so the
            // detail's cdgimnasio has to resolve to an existing gym.
            gim_gimnasio Gym = gimBll.GetGymById(TranDet.cdgimnasio);

            // "$" is the fallback when the branch has no currency row or its div_strSimbolo is
            // empty; only the first row returned is used.
            string simbolo = "$";
            SucursalesBll BllSucursal = new SucursalesBll();
            DataTable dtDivisa = BllSucursal.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dtDivisa != null && dtDivisa.Rows.Count > 0 && dtDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simbolo = dtDivisa.Rows[0]["div_strSimbolo"].ToString();
            }

            // boton is set to "0" on both the approved and rejected paths.
            repPago.ResultadoTran = "TRANSACCIÓN APROBADA";
            repPago.MensajeNuevo = "Su pago ha sido realizado con éxito";
            repPago.boton = "0";
            repPago.IdGym = Gym.cdgimnasio.ToString();
            repPago.Nit = Gym.gim_nit;
            repPago.RazonSocial = Gym.gim_razon_social;
            repPago.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";
            repPago.FechaSubs = Tran.tran_dtmFecha.ToString();
            // The enrollment counts as approved only when a non-empty token is present and
            // automaticDebit is exactly 2; any other value, including 0 or 1 with a token,
            // produces the rejected text.
            if (tarjetaTokenizada != null && tarjetaTokenizada != "" && automaticDebit == 2)
            {
                repPago.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
            }
            else
            {
                repPago.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";
            }

            // When an admin cashing id above zero is set, the amount and tax add the admin charge
            // to the base. For example, base 119000 with tax and 100000 without, plus admin 11900
            // and 10000, gives valor 130900 and iva 19000 + 1900 = 20900.
            decimal valor, iva;
            valor = iva = 0;
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                decimal ivaBase = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
                decimal? ivaAdmin = TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI;
                iva = Convert.ToDecimal(ivaBase + ivaAdmin);
            }
            else
            {
                // With no admin cashing id, only the base line counts: 119000 and 100000 give
                // valor 119000 and iva 19000.
                valor = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            // N2 follows the current culture's separators, so 130900 shows as "$130,900.00" under
            // en-US and "$130.900,00" under es-CO.
            repPago.Valor = simbolo + valor.ToString("N2");
            repPago.Iva = simbolo + iva.ToString("N2");
            repPago.Fecha = Tran.tran_dtmFecha.ToString();
            // Several codes can map to one name, as CR_MC and RM_MC do. Any code not listed is
            // shown as it stands, and a null code falls to default and leaves Franquicia null.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    repPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    repPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    repPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    repPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    repPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    repPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    repPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    repPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    repPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    repPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    repPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    repPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    repPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    repPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    repPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    repPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    repPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    repPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            repPago.Banco = Tran.tran_strNombreBanco;
            repPago.Descripcion = "PROCESO DE REGISTRO";
            repPago.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // The same authorization/CUS value fills the subscription receipt, the CUS field and
            // the payment receipt.
            repPago.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            repPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            repPago.Recibo = Tran.tran_strAutorizacion_CUS;
            repPago.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the client of the current request, not an address
            // stored with the transaction.
            repPago.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Reason code and text are joined with a space, so a missing part leaves a leading or
            // trailing space.
            repPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            repPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            repPago.Correo = cli.cli_mail;
            repPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + Gym.gim_telefono
                + " o vía email: " + Gym.gim_mail;
            repPago.MedioPago = Tran.tran_strMedioPago;
            repPago.Plan = TranDet.det_strNombrePlan;
            repPago.Sucursal = TranDet.det_strNombreSucursal;
            // For a branch still in pre-opening, a fixed sentence replaces the start date; the
            // branch id is converted to int before the check.
            if (Func.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                repPago.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                // "D" is the long date pattern of the current culture, for example "Monday, March
                // 3, 2025" under en-US.
                repPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            repPago.PageRedirectBegin = Gym.gim_PaginaRedirectInicio;
            repPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                         + HttpContext.Current.Request.ApplicationPath
                                         + (Gym.gim_urlRegistro == null ? "" : Gym.gim_urlRegistro);
            return repPago;
        }
        /// <summary>
        /// Rejected-payment receipt. It repeats the approved builder's lookups, amount, tax and
        /// franchise mapping, but takes no token or debit flag, because the subscription is always
        /// reported as rejected here.
        /// </summary>
        private static eRespPago getAnswerPayRejectedWompi(
       PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {
            Errores.dLogs log = new Errores.dLogs();
            eRespPago repPago = new eRespPago();
            AppCode.Funciones Func = new AppCode.Funciones();

            GimnasioBll gimBll = new GimnasioBll();
            gim_gimnasio Gym = gimBll.GetGymById(TranDet.cdgimnasio);

            string simbolo = "$";
            SucursalesBll BllSucursal = new SucursalesBll();
            DataTable dtDivisa = BllSucursal.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dtDivisa != null && dtDivisa.Rows.Count > 0 && dtDivisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simbolo = dtDivisa.Rows[0]["div_strSimbolo"].ToString();
            }

            repPago.ResultadoTran = "TRANSACCIÓN RECHAZADA";
            repPago.MensajeNuevo = "Su pago fue rechazado";
            repPago.boton = "0";
            repPago.IdGym = Gym.cdgimnasio.ToString();
            repPago.Nit = Gym.gim_nit;
            repPago.RazonSocial = Gym.gim_razon_social;

            // Even for a rejected payment, the subscription date is the transaction date.
            repPago.FechaSubs = Tran.tran_dtmFecha.ToString();
            repPago.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            // The subscription result is fixed as rejected whatever the client's debit choice,
            // since a failed payment cannot enroll the card.
            repPago.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";

            decimal valor, iva;
            valor = iva = 0;
            // Same amount and tax rule as in the approved builder: the admin charge is included
            // only when an admin cashing id above zero is present.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                decimal ivaBase = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
                decimal? ivaAdmin = TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI;
                iva = Convert.ToDecimal(ivaBase + ivaAdmin);
            }
            else
            {
                valor = TranDet.det_dcmValor_CI;
                iva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }
            repPago.Valor = simbolo + valor.ToString("N2");
            repPago.Iva = simbolo + iva.ToString("N2");
            repPago.Fecha = Tran.tran_dtmFecha.ToString();
            // This mapping must stay identical to the one in the approved builder so both receipts
            // name franchises the same way.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    repPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    repPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    repPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    repPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    repPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    repPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    repPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    repPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    repPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    repPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    repPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    repPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    repPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    repPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    repPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    repPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    repPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    repPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            repPago.Banco = Tran.tran_strNombreBanco;
            repPago.Descripcion = "PROCESO DE REGISTRO";
            repPago.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            repPago.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            repPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            repPago.Recibo = Tran.tran_strAutorizacion_CUS;
            repPago.Referencia = Tran.tran_strReferencia;
            repPago.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            repPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            repPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            repPago.Correo = cli.cli_mail;
            repPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + Gym.gim_telefono
                + " o vía email: " + Gym.gim_mail;
            repPago.MedioPago = Tran.tran_strMedioPago;
            repPago.Plan = TranDet.det_strNombrePlan;
            repPago.Sucursal = TranDet.det_strNombreSucursal;
            // Same pre-opening check as the approved builder, so both receipts show the start date
            // the same way.
            if (Func.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                repPago.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                repPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }

            repPago.PageRedirectBegin = Gym.gim_PaginaRedirectInicio;
            // Built the same way as in the approved builder, from the current request's authority
            // and application path.
            repPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                         + HttpContext.Current.Request.ApplicationPath
                                         + (Gym.gim_urlRegistro == null ? "" : Gym.gim_urlRegistro);
            return repPago;
        }

        /// <summary>
        /// The WebMethod attribute on a public static page method lets client script call it by gym
        /// id and selected branch and receive the contract as JSON.
        /// </summary>
        [WebMethod]
        public static EntidadContratoWompi getContratoTerminosWompi(int cdgimnasio, int sucSelect)
        {
            string jsondata = "";
            // The Wompi client is created for the gym, and the same gym id is passed again
            // together with the branch in the call below.
            Wompi wompi = new Wompi(cdgimnasio);
            EntidadContratoWompi response = new EntidadContratoWompi();

            jsondata = wompi.getContratoTerminosWompi(cdgimnasio, sucSelect);
            
            // A null reply from the Wompi call raises an exception instead of returning an empty
            // contract.
            if (jsondata != null)
            {
                response = JsonConvert.DeserializeObject<EntidadContratoWompi>(jsondata);
                // Deserializing can also yield null, for instance when the body is the JSON
                // literal null; that case throws its own message so the two failures can be told
                // apart.
                if (response != null)
                {
                    return response;
                }
                else throw new Exception("La data de la Api de Wompi llego en null");
            }
            else throw new Exception("No hubo respuesta del contrato de la Api de Wompi");
        }

    }
   
}
