/*
 * Builds the receipt objects shown after a Wompi payment attempt during self-registration, and
 * fetches the Wompi terms contract. The approved and rejected builders take the same transaction,
 * detail and client records, look up the gym and the branch currency symbol, compute the displayed
 * total and tax, and turn the franchise code into a display name. They then copy transaction,
 * client and gym data into an eRespPago. They differ in their status texts, and only the approved
 * builder picks the subscription message from the card token and debit flag. Both read
 * HttpContext.Current, so they must run inside a web request; getContratoTerminosWompi
 * deserializes the contract JSON that the Wompi class returns.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;
using System.Resources;
using System.Web.Services;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Receipt for an approved payment, returned to the caller for display. The payment status
        /// is always approved, and the subscription message depends on tarjetaTokenizada and
        /// automaticDebit.
        /// </summary>
        private static eRespPago getAnswerPayApprovedWompi(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, string tarjetaTokenizada, int automaticDebit)
        {
            Errores.dLogs eLogs = new Errores.dLogs();
            eRespPago objRespTran = new eRespPago();
            Funciones ObjFunciones = new Funciones();
            GimnasioBll ObjGimnasioBLL = new GimnasioBll();

            System.Data.DataTable dtSist2 = new System.Data.DataTable();
            // The gym record supplies the id, NIT, business name, contact phone and mail, and the
            // redirect pages filled in below.
            gim_gimnasio gim = ObjGimnasioBLL.GetGymById(TranDet.cdgimnasio);

            // Default symbol, kept when the branch has no currency row or its symbol text is
            // empty.
            string currencySimbol = "$";
            SucursalesBll SucBLL = new SucursalesBll();
            dtSist2 = SucBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);

            // The row count check comes before the row access, so an empty table never reaches
            // Rows[0].
            if (dtSist2 != null && dtSist2.Rows.Count > 0 && dtSist2.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                currencySimbol = dtSist2.Rows[0]["div_strSimbolo"].ToString();
            }
            //1. Pago Registro
            objRespTran.ResultadoTran = "TRANSACCIÓN APROBADA";
            objRespTran.MensajeNuevo = "Su pago ha sido realizado con éxito";
            objRespTran.boton = "0";
            objRespTran.IdGym = gim.cdgimnasio.ToString();
            objRespTran.Nit = gim.gim_nit;
            objRespTran.RazonSocial = gim.gim_razon_social;

            //2. Subscripcion Debito
            objRespTran.ResultadoTranSubs = "SUBSCRIPCIÓN APROBADA";
            // The subscription date is the payment transaction date, the same value later written
            // to Fecha.
            objRespTran.FechaSubs = Tran.tran_dtmFecha.ToString();

            // The approval text needs a non-empty token and automaticDebit equal to 2; any other
            // combination, such as a token with automaticDebit 1, gives the rejection text.
            // ResultadoTranSubs stays approved either way.
            if (tarjetaTokenizada != null && tarjetaTokenizada != "" && automaticDebit == 2)
                objRespTran.MensajeNuevoSubs = "Su inscripción al débito automático ha sido aprobada";
            else
                objRespTran.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";


            decimal ValorMostrar = 0, ValorIva = 0;

            // With a positive admin cashing id, the admin amounts are added to the plan amounts.
            // For example, with _CI 119000, _SI 100000, admin _CI 11900 and admin _SI 10000, Valor
            // is 130900 and Iva is 19000 + 1900 = 20900.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                ValorMostrar = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                ValorIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                // Without admin cashing, only the plan amount is shown, and the tax is the gap
                // between its _CI and _SI values.
                ValorMostrar = TranDet.det_dcmValor_CI;
                ValorIva = (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
            }

            // N2 gives two decimals with group separators from the current thread culture, so
            // 130900 can read as 130,900.00 or 130.900,00 after the symbol.
            objRespTran.Valor = currencySimbol + ValorMostrar.ToString("N2");
            objRespTran.Iva = currencySimbol + ValorIva.ToString("N2");
            
            objRespTran.Fecha = Tran.tran_dtmFecha.ToString();
            // Known codes map to display names, and CR_MC/RM_MC and _VBV_/V_VBV share names. Any
            // other code, null included, goes to the default branch and is shown as received.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    objRespTran.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    objRespTran.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    objRespTran.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    objRespTran.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    objRespTran.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    objRespTran.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    objRespTran.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    objRespTran.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    objRespTran.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    objRespTran.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    objRespTran.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    objRespTran.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    objRespTran.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    objRespTran.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    objRespTran.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    objRespTran.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    objRespTran.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    objRespTran.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            objRespTran.Banco = Tran.tran_strNombreBanco;
            objRespTran.Descripcion = "PROCESO DE REGISTRO";
            objRespTran.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";

            // The single CUS authorization value fills the receipt number, the subscription
            // receipt and the authorization field.
            objRespTran.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            objRespTran.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            objRespTran.Recibo = Tran.tran_strAutorizacion_CUS;
            objRespTran.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the connection that reached this server.
            objRespTran.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Code and text are joined by one space, so two empty parts still leave " ".
            objRespTran.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // String concatenation treats a null surname as empty, so a missing second surname
            // leaves a trailing space.
            objRespTran.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            objRespTran.Correo = cli.cli_mail;
            objRespTran.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            objRespTran.MedioPago = Tran.tran_strMedioPago;
            objRespTran.Plan = TranDet.det_strNombrePlan;
            objRespTran.Sucursal = TranDet.det_strNombreSucursal;

            // For a branch in pre-opening, a fixed text replaces the start date; otherwise the
            // date uses the culture's long date pattern ("D").
            if (ObjFunciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
                objRespTran.FechaInicio = "La fecha de apertura del GYM";
            else
                objRespTran.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");

            objRespTran.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
            // The register link is the request's scheme, host and port, then the application path,
            // then the gym's register path (empty when null). No separator is added between the
            // last two parts.
            objRespTran.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
               + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            return objRespTran;
        }

        /// <summary>
        /// Receipt for a rejected payment. It is filled the same way as the approved one, except
        /// that the payment and the subscription are both always marked rejected and no token or
        /// debit flag is taken.
        /// </summary>
        private static eRespPago getAnswerPayRejectedWompi(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {
            Errores.dLogs eLogs = new Errores.dLogs();
            eRespPago objRespTran = new eRespPago();
            Funciones ObjFunciones = new Funciones();
            GimnasioBll ObjGimnasioBLL = new GimnasioBll();

            System.Data.DataTable dtSist2 = new System.Data.DataTable();
            // As in the approved builder, the gym record feeds the identity, contact and redirect
            // fields.
            gim_gimnasio gim = ObjGimnasioBLL.GetGymById(TranDet.cdgimnasio);

            string currencySimbol = "$";
            SucursalesBll SucBLL = new SucursalesBll();
            dtSist2 = SucBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);

            // Same guard as the approved builder: a branch without a non-empty symbol keeps "$".
            if (dtSist2 != null && dtSist2.Rows.Count > 0 && dtSist2.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                currencySimbol = dtSist2.Rows[0]["div_strSimbolo"].ToString();
            }

            objRespTran.ResultadoTran = "TRANSACCIÓN RECHAZADA";
            objRespTran.MensajeNuevo = "Su pago fue rechazado";
            objRespTran.boton = "0";
            objRespTran.IdGym = gim.cdgimnasio.ToString();
            objRespTran.Nit = gim.gim_nit;
            objRespTran.RazonSocial = gim.gim_razon_social;
            objRespTran.FechaSubs = Tran.tran_dtmFecha.ToString();
            objRespTran.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            // The debit subscription message is fixed here, since no card token is passed in.
            objRespTran.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";

            decimal ValorMostrar = 0, ValorIva = 0;

            // Same total and tax rule as the approved builder; both copies must change together so
            // the two receipts agree.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                ValorMostrar = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                ValorIva = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                ValorMostrar = TranDet.det_dcmValor_CI;
                ValorIva = (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI);
            }

            // Amounts are formatted with the current culture, as in the approved receipt.
            objRespTran.Valor = currencySimbol + ValorMostrar.ToString("N2");
            objRespTran.Iva = currencySimbol + ValorIva.ToString("N2");

            objRespTran.Fecha = Tran.tran_dtmFecha.ToString();
            // This mapping copies the approved builder's table; a code added to only one of them
            // would show differently on approved and rejected receipts.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    objRespTran.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    objRespTran.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    objRespTran.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    objRespTran.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    objRespTran.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    objRespTran.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    objRespTran.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    objRespTran.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    objRespTran.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    objRespTran.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    objRespTran.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    objRespTran.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    objRespTran.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    objRespTran.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    objRespTran.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    objRespTran.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    objRespTran.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    objRespTran.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            objRespTran.Banco = Tran.tran_strNombreBanco;
            objRespTran.Descripcion = "PROCESO DE REGISTRO";
            objRespTran.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // The CUS authorization again fills all three receipt and authorization fields.
            objRespTran.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            objRespTran.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            objRespTran.Recibo = Tran.tran_strAutorizacion_CUS;
            objRespTran.Referencia = Tran.tran_strReferencia;
            objRespTran.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            objRespTran.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            objRespTran.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            objRespTran.Correo = cli.cli_mail;
            objRespTran.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            objRespTran.MedioPago = Tran.tran_strMedioPago;
            objRespTran.Plan = TranDet.det_strNombrePlan;
            objRespTran.Sucursal = TranDet.det_strNombreSucursal;

            // Same pre-opening rule as the approved builder: a fixed text replaces the start date.
            if (ObjFunciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
                objRespTran.FechaInicio = "La fecha de apertura del GYM";
            else
                objRespTran.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");

            objRespTran.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
            // Built as in the approved receipt: authority, application path, then the gym's
            // register path or nothing.
            objRespTran.PageRedirectRegister = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
               + System.Web.HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);
            return objRespTran;
        }

        /// <summary>
        /// Exposed as a static page method, so client script can call it and receive the contract
        /// serialized in the response.
        /// </summary>
        [WebMethod]
        public static EntidadContratoWompi getContratoTerminosWompi(int cdgimnasio, int sucSelect)
        {
            string data = "";

            // The Wompi helper is created for the gym, and the same gym id is passed again with
            // the chosen branch to get the raw contract JSON.
            Wompi ObjWompi = new Wompi(cdgimnasio);
            // This empty object is only a placeholder; it is replaced by the deserialized result
            // and is never returned as is.
            EntidadContratoWompi objContrato = new EntidadContratoWompi();
            
            data = ObjWompi.getContratoTerminosWompi(cdgimnasio, sucSelect);

            // A null response raises the "no response" exception. A response whose JSON is a null
            // literal deserializes to null and raises the "data arrived null" exception instead.
            if (data != null)
            {
                objContrato = Newtonsoft.Json.JsonConvert.DeserializeObject<EntidadContratoWompi>(data);

                if (objContrato != null)
                    return objContrato;
                else
                    throw new Exception("La data de la Api de Wompi llego en null");                
            }               
            else            
                throw new Exception("No hubo respuesta del contrato de la Api de Wompi");
        }
    }
}
