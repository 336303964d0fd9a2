/*
 * Implements the server side of a recurring Mercado Pago signup on the self-registration page,
 * plus two helpers that build the receipt data shown for a rejected or pending payment. The two
 * helpers read the gym, the branch currency and the client, and fill an eRespPago with display
 * strings. The page method runs in a fixed order: it checks the commerce and gateway setup, the
 * sales adviser, the debit account, promotional codes, the prerequisite plan and the billing
 * resolution. It then creates or updates the client and builds the payment data. Only after the
 * subscription transaction is saved does it return what the browser needs to open Mercado Pago.
 * Every method reads the live request through HttpContext.Current, so it must run inside a web
 * request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using ClosedXML.Excel;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using System.Net.Http;

using System.Net.Mail;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the rejected-payment receipt. Every field is a display-ready string taken from
        /// the transaction, its detail, the client and the gym. The gym from GetGymById is
        /// dereferenced without a check, so a gym must exist for TranDet.cdgimnasio.
        /// </summary>
        private static eRespPago getAnswerPayRejectedDatafastCARDHOLDERVACIO(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, Dictionary<string, object> datos)
        {

            Errores.dLogs log = new Errores.dLogs();

            eRespPago result = new eRespPago();
            Funciones f = new Funciones();

            GimnasioBll GymBll = new GimnasioBll();
            gim_gimnasio gymGet = GymBll.GetGymById(TranDet.cdgimnasio);

            // The currency symbol defaults to "$". It is replaced only when the branch's first
            // currency row has a non-empty div_strSimbolo; an empty or missing table keeps the
            // default.
            var divisaGim = "$";
            SucursalesBll sucBll = new SucursalesBll();
            DataTable divisaGimBD = sucBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (divisaGimBD != null && divisaGimBD.Rows.Count > 0 && divisaGimBD.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisaGim = divisaGimBD.Rows[0]["div_strSimbolo"].ToString();
            }

            result.ResultadoTran = "TRANSACCIÓN RECHAZADA";
            result.MensajeNuevo = "Su pago fue rechazado";
            result.boton = "0";
            result.IdGym = gymGet.cdgimnasio.ToString();
            result.Nit = gymGet.gim_nit;
            result.RazonSocial = gymGet.gim_razon_social;
            result.FechaSubs = Tran.tran_dtmFecha.ToString();

            result.ResultadoTranSubs = "SUBSCRIPCIÓN RECHAZADA";
            result.MensajeNuevoSubs = "Su inscripción al débito automático ha sido rechazada";

            decimal valor = 0;
            decimal valorImp = 0;

            // With a positive admin cashing id, the shown total adds the plan and admin amounts
            // with tax, and the tax is the sum of both with-tax minus without-tax gaps. For
            // example, plan 100000/84034 and admin 5000/4202 give a total of 105000 and tax of
            // 15966 + 798 = 16764.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId>0)
            {
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                valorImp = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                // Without admin cashing, only the plan amount counts, and the tax is its with-tax
                // minus without-tax difference.
                valor = TranDet.det_dcmValor_CI;
                valorImp = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // "N2" formats with two decimals and the current culture's group separator, and the
            // currency symbol goes in front of the number.
            result.Valor = divisaGim + valor.ToString("N2");
            result.Iva = divisaGim + valorImp.ToString("N2");
            result.Fecha = Tran.tran_dtmFecha.ToString();

            // Turns the stored franchise code into a display name. Several codes share one name,
            // and any code not listed is shown exactly as stored.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    result.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    result.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    result.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    result.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    result.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                    result.Franquicia = "MASTERCARD";
                    break;
                case "RM_MC":
                    result.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    result.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    result.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    result.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    result.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    result.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    result.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    result.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    result.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    result.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                    result.Franquicia = "VERIFIED BY VISA";
                    break;
                case "V_VBV":
                    result.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    result.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    result.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            result.Banco = Tran.tran_strNombreBanco;
            result.Descripcion = "PROCESO DE REGISTRO";
            result.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            // The same CUS authorization value fills the receipt, the subscription receipt and the
            // authorization field.
            result.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            result.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            result.Recibo = Tran.tran_strAutorizacion_CUS;
            result.Referencia = Tran.tran_strReferencia;
            // The client IP is REMOTE_ADDR of the current request, taken as the server sees it.
            result.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Here the reason text comes before the reason code; the pending variant joins them in
            // the opposite order.
            result.Motivo = Tran.tran_strReasonText + " " + Tran.tran_strReasonCode;
            result.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            result.Correo = cli.cli_mail;
            result.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gymGet.gim_telefono + " o vía email: " + gymGet.gim_mail;
            result.MedioPago = Tran.tran_strMedioPago;
            result.Plan = TranDet.det_strNombrePlan;
            result.Sucursal = TranDet.det_strNombreSucursal;
            // For a branch in pre-opening, a fixed phrase replaces the start date. Otherwise the
            // date uses the culture's long date pattern ("D").
            if (f.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                result.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                result.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }


            result.PageRedirectBegin = gymGet.gim_PaginaRedirectInicio;
            // The registration link is the scheme, host and port of the current request, then the
            // application path, then the gym's gim_urlRegistro, or nothing when that is null.
            result.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gymGet.gim_urlRegistro == null ? "" : gymGet.gim_urlRegistro);

            return result;
        }



        /// <summary>
        /// Builds the pending-payment receipt. It follows the same steps as the rejected variant,
        /// and only the status texts and the order of the reason fields differ.
        /// </summary>
        private static eRespPago getAnswerPayPendingWompi(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli
            , string tarjetaTokenizada, int automaticDebit)
        {

            Errores.dLogs log = new Errores.dLogs();


            eRespPago result = new eRespPago();
            Funciones f = new Funciones();

            GimnasioBll GymBll = new GimnasioBll();
            gim_gimnasio gymGet = GymBll.GetGymById(TranDet.cdgimnasio);

            var divisaGim = "$";
            SucursalesBll sucBll = new SucursalesBll();
            DataTable divisaGimBD = sucBll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (divisaGimBD != null && divisaGimBD.Rows.Count > 0 && divisaGimBD.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                divisaGim = divisaGimBD.Rows[0]["div_strSimbolo"].ToString();
            }

            result.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            result.MensajeNuevo = "Su pago se encuentra pendiente";
            result.boton = "0";
            result.IdGym = gymGet.cdgimnasio.ToString();
            result.Nit = gymGet.gim_nit;
            result.RazonSocial = gymGet.gim_razon_social;
            result.FechaSubs = Tran.tran_dtmFecha.ToString();

            result.ResultadoTranSubs = "SUBSCRIPCIÓN PENDIENTE";
            result.MensajeNuevoSubs = "Su inscripción al débito automático está pendiente";

            decimal valor = 0;
            decimal valorImp = 0;

            // Same total and tax rule as the rejected receipt: admin amounts are added only when
            // the admin cashing id is positive.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                valor = Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                valorImp = Convert.ToDecimal((TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) + (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                valor = TranDet.det_dcmValor_CI;
                valorImp = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            result.Valor = divisaGim + valor.ToString("N2");
            result.Iva = divisaGim + valorImp.ToString("N2");

            result.Fecha = Tran.tran_dtmFecha.ToString();
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    result.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    result.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    result.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    result.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    result.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                    result.Franquicia = "MASTERCARD";
                    break;
                case "RM_MC":
                    result.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    result.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    result.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    result.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    result.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    result.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    result.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    result.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    result.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    result.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                    result.Franquicia = "VERIFIED BY VISA";
                    break;
                case "V_VBV":
                    result.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    result.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    result.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            result.Banco = Tran.tran_strNombreBanco;
            result.Descripcion = "PROCESO DE REGISTRO";
            result.DescripcionSubs = "PROCESO DE SUBSCRIPCIÓN";
            result.ReciboSubs = Tran.tran_strAutorizacion_CUS;
            result.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            result.Recibo = Tran.tran_strAutorizacion_CUS;
            result.Referencia = Tran.tran_strReferencia;
            result.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Reason code first, then text.
            result.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            result.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            result.Correo = cli.cli_mail;
            result.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gymGet.gim_telefono + " o vía email: " + gymGet.gim_mail;
            result.MedioPago = Tran.tran_strMedioPago;
            result.Plan = TranDet.det_strNombrePlan;
            result.Sucursal = TranDet.det_strNombreSucursal;
            // The pre-opening check decides between a fixed phrase and the long-date start date,
            // as in the rejected receipt.
            if (f.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                result.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                result.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }


            result.PageRedirectBegin = gymGet.gim_PaginaRedirectInicio;
            result.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gymGet.gim_urlRegistro == null ? "" : gymGet.gim_urlRegistro);

            return result;
        }

        /// <summary>
        /// A static page method that script calls by name. Any exception thrown below reaches the
        /// caller as an error, so every failed validation stops the signup before the client record
        /// or the transaction is written.
        /// </summary>
        [WebMethod]
        public static MercadoPagoEnvioRecurrencia RealizarPagoMercadoPagoRecurrencia(eDatosRegistro datosRegistro, bool renueve)
        {
            DataCommerceBll _dataCommerceBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce eDataCommerce = new eDataCommerce();
            // Commerce data is looked up by gym, branch and payment method. metodoPago goes
            // through Convert.ToInt32, so it must be a numeric string.
            eDataCommerce = _dataCommerceBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));

            PaymentGatewayBll _PaymentGatewayBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway cfgWompi = new PaymentGateway();
            cfgWompi = _PaymentGatewayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);


            // A missing commerce record stops the process only when the payment method is not 3.
            if (eDataCommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }


            Funciones Fun = new Funciones();
            // continueTransaction runs for the client before any other check.
            Fun.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            bool isDianActive = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            gim_sucursales sucGet = new gim_sucursales();
            SucursalesBll sucBll = new SucursalesBll();
            gim_gimnasio gymGet = new gim_gimnasio();
            GimnasioBll GymBll = new GimnasioBll(datosRegistro.cdgimnasio);
            PagoRegistroShop datPago = new PagoRegistroShop();

            DatosPago DatosPagoShop;

            ConfiguracionBll confiBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion tblConfiguracion = new tblConfiguracion();
            tblConfiguracion = confiBll.GetConfiguration(datosRegistro.cdgimnasio);

            // An adviser that is empty, null, the text "null" or "0" becomes the configured
            // default adviser, or the fixed code when none is configured. With no configuration
            // row, the value stays as it was received.
            if (datosRegistro.commercialAdviser == "" || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == null || datosRegistro.commercialAdviser == "0")
            {
                if (tblConfiguracion != null)
                {
                    if (tblConfiguracion.ComercialPorDefectoAutoregistro != null && tblConfiguracion.ComercialPorDefectoAutoregistro != "")
                    {
                        datosRegistro.commercialAdviser = tblConfiguracion.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        datosRegistro.commercialAdviser = "999999";
                    }
                }
            }

            // validateDebitAccount runs only when the request does not mark a debit account.
            if (!datosRegistro.debitAccount)
            {
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            }

            // Validacion de codigos promocionales  
            validatePromotionalCodes(datosRegistro);

            gim_planes planGet = new gim_planes();
            PlanesBll planBl = new PlanesBll(datosRegistro.cdgimnasio);

            PlanesUsuarioBll Puser_Bll = new PlanesUsuarioBll(datosRegistro.cdgimnasio);

            planGet = planBl.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

            // pla_planprerrequisito is read as text so that null and "0" can both mean that the
            // plan has no prerequisite.
            string valorS = "";
            if (planGet.pla_planprerrequisito != null)
            {
                valorS = planGet.pla_planprerrequisito.ToString();
            }
            else
            {
                valorS = "";
            }
            if (valorS != "" && valorS != "0")
            {
                DataTable tablaPlanes = new DataTable("tblPrerequisito");
                // A client qualifies for the plan only if TablaPlanesCliente returns at least one
                // row for the prerequisite plan. Otherwise the message names both plans.
                tablaPlanes = Puser_Bll.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(valorS));
                if (tablaPlanes.Rows.Count > 0)
                {

                }
                else
                {
                    gim_planes planGet2 = planBl.GetPlanByIdPlan(Convert.ToInt32(valorS), datosRegistro.cdgimnasio);
                    throw new Exception("El plan seleccionado : " + planGet.pla_descripc + " tiene un plan prerrequisito llamado: " + planGet2.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }


            // 1.    Identificar Gimnasio
            gymGet = GymBll.GetGymById(datosRegistro.cdgimnasio);
            // The billing-resolution checks run only when both the gym and the branch are found.
            // Otherwise the method continues without them.
            sucGet = sucBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            if (gymGet != null && sucGet != null)
            {
                DianBll dianBll = new DianBll(datosRegistro.cdgimnasio);
                gim_dian DianGet = new gim_dian();
                // A branch without a web resolution code looks up id 0.
                int idDian = sucGet.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucGet.suc_intfkCodigoDianWeb);
                DianGet = dianBll.GetDianByIdDian(idDian, datosRegistro.cdgimnasio);
                if (DianGet == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }

                // Starts at 16 and is recomputed only when the resolution has both dates. A start
                // after today or an end before today throws. Otherwise the value is the number of
                // whole days left, for example 10 for an end date ten days away.
                int diasFinalesResolucion = 16;
                if (DianGet.InitialDate.HasValue && DianGet.FinalDate.HasValue)
                {
                    if (DianGet.InitialDate.Value.Date > DateTime.Now.Date)
                    {
                        throw new Exception("La resolución no se encuentra vigente");
                    }
                    if (DianGet.FinalDate.Value.Date < DateTime.Now.Date)
                    {
                        throw new Exception("La resolución  se encuentra vencida");
                    }

                    if (DianGet.FinalDate.Value.Date >= DateTime.Now.Date)
                    {
                        diasFinalesResolucion = Convert.ToInt32((DianGet.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                    }
                }
                if (diasFinalesResolucion < 0)
                {
                    throw new Exception("la resolución se encuentra vencida");
                }
            }


            // Buscar cliente en base de datos-------------------------------------------------------------------------------------
            var cliBll = new ClientesBll(datosRegistro.cdgimnasio);
            var cliGet = new gim_clientes();
            cliGet = cliBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            if (cliGet != null)//Actualiza datos en caso de que ya existan
            {
                cliGet.cli_celular = datosRegistro.cellPhone;
                cliGet.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser);
                if (datosRegistro.idPais != null && datosRegistro.idPais != 0)
                {
                    cliGet.cli_intPais = datosRegistro.idPais;
                }
                cliBll.UpdateCliente(cliGet);
            }
            else // Guarda datos en base de datos en caso de que el cliente no exista
            {
                // A new client is saved, sent the registration email and then read back, so that
                // later steps see the stored record. A failed save throws before any payment data
                // is built.
                if (SaveRegisterClient(datosRegistro, isDianActive))
                {
                    //enviar mail al cliente con la confirmacion de su registro exitoso
                    enviarPlantillaRegistroExitoso(datosRegistro, gymGet, sucGet);
                    cliGet = new gim_clientes();
                    cliGet = cliBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                }
                else
                {
                    throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                }
            }
            //------------------------------------------------------------------------------------------------------------------

            // Validar si existe una transaccion pendiente en el sistema
            PEL_Transaccion hasTransaction = new PEL_Transaccion();
            hasTransaction = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // Read before the payment data is built. When true, it zeroes the additional charge
            // further down.
            bool inscripcionPagada = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // getDatosPago builds the amounts from the request, so the zeroing of the additional
            // values must come after it or it would be overwritten.
            DatosPagoShop = datPago.getDatosPago(datosRegistro);

            bool isNumberIdendifi = Fun.IsNumeric3(datosRegistro.identifiClient);
            // IsNumeric3 on the identification decides how CreateUserForActiveClient treats the
            // identifier.
            CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, isNumberIdendifi);


            if (inscripcionPagada)
            {
                DatosPagoShop.valueAdi_CI = 0;
                DatosPagoShop.valueAdi_SI = 0;
            }

            // A missing gateway and a gateway with another code each throw their own message, so
            // only a gym configured with code "05" reaches the payment data.
            if (cfgWompi != null)
            {
                if (cfgWompi.Code == "05")  // Mercado Pago
                {
                    Fun = new Funciones();
                    string url = ""; // Página a la cual, se redirigira el cliente después de confirmar el pago
                    string paginaRedireccion = ""; // Página a la cual, se redirigira el cliente después de realizar el pago
                    string Autoregistro = "";
                    string Renueve = "";

                    // Base address of the application with a trailing slash: the request's scheme,
                    // host and port plus the application path. It is sent as the domain.
                    paginaRedireccion = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/";
                    Autoregistro = gymGet.gim_PEL_PaginaRespuestaPago;
                    Renueve = renueve.ToString().ToLower();

                    // The return URL adds the gym's payment response page and a query of gym,
                    // reference, automatic debit, start date as yyyy-MM-dd, lowercase renewal
                    // flag, branch, plan and client. Values are joined as they are.
                    url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gymGet.gim_PEL_PaginaRespuestaPago
                        + "?id=" + DatosPagoShop.cdgimnasio + "&ref=" + DatosPagoShop.reference + "&autoDeb=" + DatosPagoShop.automaticDebit
                        + "&initDate=" + DatosPagoShop.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()
                        + "&SucId=" + DatosPagoShop.idBranch + "&PlanId=" + DatosPagoShop.idPlan + "&ClienteId=" + DatosPagoShop.idClient;


                    MercadoPagoEnvioRecurrencia enviomp = new MercadoPagoEnvioRecurrencia();
                    enviomp.dominio = paginaRedireccion;
                    enviomp.autoregistro = Autoregistro;
                    enviomp.renueve = Renueve;

                    // The access token is sent as null, and the public key is the identifier from
                    // the commerce record.
                    enviomp.acces_token = null;
                    enviomp.public_key = eDataCommerce.identifier;

                    enviomp.datosPago = DatosPagoShop;
                    enviomp.urlRespuestaPago = url;
                    // The data goes back to the browser only after the subscription transaction is
                    // stored. A false result throws, so no payment can start without a matching
                    // record.
                    if (saveTransactionSubscriptionMercadoPago(DatosPagoShop))
                    {
                        return enviomp;
                    }
                    else
                    {
                        throw new Exception("No se puedo registrar la transacción de subscripcion");
                    }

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

    }
}
