/*
 * Builds the payment result shown after a self-registration checkout, stores card tokens and
 * recurring charges for automatic debit, and serves page web methods for gym configuration,
 * guardian and client lookups and client registration. The result builder reads the gym, the
 * branch currency and the stored transaction and detail rows, then maps the gateway status and
 * franchise codes to display text. Each saveAutomaticDebit variant first loads the transaction
 * detail by reference and gym, then hands it with a card token to a recurring-charge insert. The
 * token-based variant also persists the token through saveToken beforehand. SaveRegisterClient
 * settles which identification to store from the gym's configuration, then saves the client and,
 * for commerce data, a user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;
using System.Net;
using System.Net.Mail;
using System.Data.SqlClient;
using Errores;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using System.Web.Services;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Net.Http;
using System.Net.Http.Formatting;
using Solnotra.NorriVo.wsPSE_P2P;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Assembles the receipt shown after a registration payment. tI is a status string
        /// ("FAILED", "OK", "REJECTED" or "PENDING"); any other value leaves ResultadoTran,
        /// MensajeNuevo and boton unset while every other field is still filled. renueve picks
        /// where the begin link points: the client's principal page for a renewal, otherwise the
        /// gym's configured start page.
        /// </summary>
        private static eRespPago getAnswerPetitionSubcription(string tI, global::NorriVo.Core.DAL.PEL_Transaccion Tran,
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, global::NorriVo.Core.DAL.gim_clientes cli, Boolean renueve)
        {

            dLogs log = new dLogs();
            eRespPago answer = new eRespPago();
            Funciones fcn = new Funciones();

            GimnasioBll gbll = new GimnasioBll();
            // The gym row supplies the NIT, business name, phone and email used in several
            // messages below. It is loaded from the detail's gym id, not from the client's.
            global::NorriVo.Core.DAL.gim_gimnasio gim = gbll.GetGymById(TranDet.cdgimnasio);

            //Divisa:
            String simboloMoneda = "$";
            SucursalesBll bll = new SucursalesBll();
            DataTable dt = bll.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simboloMoneda = dt.Rows[0]["div_strSimbolo"].ToString();
            }

            switch (tI)
            {
                case "FAILED":
                    answer.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    answer.MensajeNuevo =
                        "Su pago ha sido fallido";
                    // boton is "1" for failed and rejected outcomes and "0" for approved and
                    // pending ones.
                    answer.boton = "1";
                    break;
                case "OK":
                    answer.ResultadoTran = "TRANSACCIÓN APROBADA";
                    answer.MensajeNuevo =
                        "Su pago ha sido realizado con éxito";
                    answer.boton = "0";
                    break;
                case "REJECTED":
                    answer.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    answer.MensajeNuevo =
                        "Su pago ha sido rechazado";
                    answer.boton = "1";
                    break;
                case "PENDING":
                    answer.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    answer.MensajeNuevo =
                        "Su pago se encuentra pendiente";
                    answer.boton = "0";
                    // The long pending text is added only when the stored transaction state is
                    // still "PENDIENTE"; a PENDING status over a row in another state gets just
                    // the short message.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string transacc = Tran.strTransactionId.ToString();
                        answer.MensajePendiente =
                            "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        answer.MensajePendiente +=
                            " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        answer.MensajePendiente +=
                            "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        answer.MensajePendiente +=
                            "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        answer.MensajePendiente +=
                            "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        answer.MensajePendiente +=
                            " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + transacc;
                    }
                    break;
            }

            answer.IdGym = gim.cdgimnasio.ToString();
            answer.Nit = gim.gim_nit;
            answer.RazonSocial = gim.gim_razon_social;
            decimal pagoInscrip;
            decimal subTotal;

            // When the detail carries an admin cashing id above zero, the admin fee is added both
            // to the amount and to the CI minus SI difference. Example: CI 119, SI 100, admin CI
            // 11.9 and admin SI 10 give Valor 130.9 and Iva (119-100)+(11.9-10) = 20.9.
            if (TranDet.det_intAdminCashingId != null &&
                TranDet.det_intAdminCashingId > 0)
            {
                pagoInscrip =
                    Convert.ToDecimal(TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI);
                subTotal =
                    Convert.ToDecimal(
                        (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI) +
                        (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI));
            }
            else
            {
                // Without admin cashing only the base amounts count: CI 119 and SI 100 give Valor
                // 119 and Iva 19.
                pagoInscrip = TranDet.det_dcmValor_CI;
                subTotal = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // N2 formats with two decimals and the current culture's separators, so 130.9 becomes
            // "$130.90" under an en-US culture.
            answer.Valor = simboloMoneda + pagoInscrip.ToString("N2");
            answer.Iva = simboloMoneda + subTotal.ToString("N2");
            answer.Fecha = Tran.tran_dtmFecha.ToString();

            // Translates the stored franchise code to a display name. Several codes share a name,
            // and an unknown code is shown as the raw code itself.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    answer.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    answer.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    answer.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    answer.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    answer.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                    answer.Franquicia = "MASTERCARD";
                    break;
                case "RM_MC": //RedMas
                    answer.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX": //Tarjeta Exito
                    answer.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    answer.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    answer.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    answer.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    answer.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    answer.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    answer.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    answer.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    answer.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_": //Verified by Visa
                case "V_VBV":
                    answer.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_": //MasterCard SecureCode
                    answer.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    answer.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            answer.Banco = Tran.tran_strNombreBanco;
            answer.Descripcion = "PROCESO DE REGISTRO";
            answer.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            answer.Recibo = Tran.strTransactionId.ToString();
            answer.Referencia = Tran.tran_strReferencia;
            // The client IP is read from the current request, so this method must run inside an
            // HTTP request.
            answer.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            answer.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            // Joins the names and both surnames with single spaces; an empty second surname leaves
            // a trailing space.
            answer.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            answer.Correo = cli.cli_mail;
            answer.Contacto =
                "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;

            answer.MedioPago = Tran.tran_strMedioPago;
            answer.Plan = TranDet.det_strNombrePlan;
            answer.Sucursal = TranDet.det_strNombreSucursal;
            // For a branch still in pre-opening the stored start date is not shown and a fixed
            // text stands in its place. Otherwise the date uses the long date pattern "D".
            if (fcn.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                answer.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                answer.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            if (renueve)
                answer.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
            else
                answer.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
            // Built from the request's scheme, host and port plus the application path. A null
            // gim_urlRegistro leaves just the application root.
            answer.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro ?? "");

            return answer;
        }
        /// <summary>
        /// Looks up the transaction detail for the reference within the gym and records a recurring
        /// charge with the given tokenized card. A missing detail and a non-positive insert result
        /// both throw, so callers get either a positive result or an exception.
        /// </summary>
        private static int saveAutomaticDebitMercadoPago(string reference, int cdgimnasio, string tarjetaTokenizada)
        {

            PEL_TransaccionDetalle transdetsubcripcion = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pelTransBll = new PEL_TransaccionesBll();
            transdetsubcripcion = pelTransBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transdetsubcripcion != null)
	        {
		        int result = saveRecurringChargeMercadoPago(transdetsubcripcion, tarjetaTokenizada);
                if (result > 0)
                {
                    return result;
                }
                else { throw new Exception("Ocurrió un problema al guardar el token"); }
	        }
            else { throw new Exception("No existe transaccion para la referncia:" + reference); }
        }

        /// <summary>
        /// Same flow as saveAutomaticDebitMercadoPago, routed through saveRecurringChargeDatafast.
        /// </summary>
        private static int saveAutomaticDebitDatafast(string reference, int cdgimnasio, string tarjetaTokenizada)
        {

            PEL_TransaccionDetalle transdetsubcripcion = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pelTransBll = new PEL_TransaccionesBll();
            transdetsubcripcion = pelTransBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transdetsubcripcion != null)
            {
                int result = saveRecurringChargeDatafast(transdetsubcripcion, tarjetaTokenizada);
                if (result > 0)
                {
                    return result;
                }
                else { throw new Exception("Ocurrió un problema al guardar el token"); }
            }
            else { throw new Exception("No existe transaccion para la referncia:" + reference); }
        }

        /// <summary>
        /// Same flow as saveAutomaticDebitMercadoPago, routed through saveRecurringChargeWompi.
        /// </summary>
        private static int saveAutomaticDebitWompi(string reference, int cdgimnasio, string tarjetaTokenizada)
        {

            PEL_TransaccionDetalle transdetsubcripcion = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pelTransBll = new PEL_TransaccionesBll();
            transdetsubcripcion = pelTransBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transdetsubcripcion != null)
            {
                int result = saveRecurringChargeWompi(transdetsubcripcion, tarjetaTokenizada);
                if (result > 0)
                {
                    return result;
                }
                else { throw new Exception("Ocurrió un problema al guardar el token"); }
            }
            else { throw new Exception("No existe transaccion para la referncia:" + reference); }
        }


        /// <summary>
        /// Token-based variant: the card token comes from the subscription inside tI rather than
        /// from a parameter. saveToken stores the token, and throws unless the subscription status
        /// is "OK", before the recurring charge is inserted. Unlike the other variants, the insert
        /// result is returned without checking that it is positive.
        /// </summary>
        private static int saveAutomaticDebit(TransactionInformationPlaceToPay tI, string reference, int cdgimnasio)
        {
            
            PEL_TransaccionDetalle transdetsubcripcion = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pelTransBll = new PEL_TransaccionesBll();
            transdetsubcripcion = pelTransBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transdetsubcripcion != null)
            {
                if (saveToken(tI.subscription, cdgimnasio, transdetsubcripcion.det_strIdentificacion))
                {
                    string tokenAux = "";
                    // If several instrument entries carry the keyword "token", the last one wins.
                    // With none, an empty token is passed on.
                    foreach (processorFieldsPlaceToPay signal in tI.subscription.instrument)
                    {
                        if (signal.keyword == "token")
                        {
                            tokenAux = signal.value;
                        }
                    }
                    int result = saveRecurringCharge(transdetsubcripcion, tokenAux);
                    return result;
                }
                else { throw new Exception("Ocurrió un problema al guardar el token"); }
            }
            else { throw new Exception("No existe transaccion para la referncia:" + reference); }
        }

        /// <summary>
        /// This wrapper and the three below forward the detail and token unchanged to their
        /// insertarCompraRecurrente call and return its result as is.
        /// </summary>
        private static int saveRecurringChargeMercadoPago(PEL_TransaccionDetalle trandet, string tokenAux)
        {
            return insertarCompraRecurrenteMercadoPago(trandet, tokenAux);
        }
        private static int saveRecurringChargeDatafast(PEL_TransaccionDetalle trandet, string tokenAux)
        {
            return insertarCompraRecurrenteDatafast(trandet, tokenAux);
        }

        private static int saveRecurringChargeWompi(PEL_TransaccionDetalle trandet, string tokenAux)
        {
            return insertarCompraRecurrenteWompi(trandet, tokenAux);
        }

        private static int saveRecurringCharge(PEL_TransaccionDetalle trandet, string tokenAux)
        {
            return insertarCompraRecurrente(trandet, tokenAux);
        }


        /// <summary>
        /// Persists the card token from a subscription answer and logs the tokenization. A status
        /// other than "OK" throws with the status and its message. With "OK" it returns true even
        /// when InsertToken returns false; in that case only the log entry is skipped.
        /// </summary>
        private static bool saveToken(subscriptionAnswerPlaceToPay subscription, int cdgimnasio, string identificacion)
        {

            if (subscription.status.status == "OK")
            {
                string ultimosCuatro = "";
                string validUntil = "";
                string tokenId = "";
                string franquiciaName = "";
                string cuotas = "";

                // Instrument entries are keyword/value pairs. Each recognized keyword copies its
                // value, a repeated keyword keeps the last one, and unknown keywords are ignored.
                foreach (processorFieldsPlaceToPay signal in subscription.instrument)
                {
                    if (signal.keyword == "token")
                    {
                        tokenId = signal.value;
                    }
                    if (signal.keyword == "lastDigits")
                    {
                        ultimosCuatro = signal.value;
                    }
                    if (signal.keyword == "validUntil")
                    {
                        validUntil = signal.value;
                    }
                    if (signal.keyword == "franchiseName")
                    {
                        franquiciaName = signal.value;
                    }
                    if (signal.keyword == "installments")
                    {
                        cuotas = signal.value.ToString();
                    }
                }

                PEL_Tokens token = new PEL_Tokens();
                PEL_TokenBll tokenBll = new PEL_TokenBll();
                token.cdgimnasio = cdgimnasio;
                token.tk_Franquicia = franquiciaName;
                token.tk_Identificacion = identificacion;
                token.tk_NombreBanco = "";
                // Requires an installments entry holding an integer. If it is absent, cuotas stays
                // empty and Convert.ToInt32 throws a FormatException.
                token.tk_NumeroCuotas = Convert.ToInt32(cuotas);
                token.tk_TokenId = tokenId;
                token.tk_UltimosCuatro = ultimosCuatro;
                token.tk_Activa = true;

                if (tokenBll.InsertToken(token))
                {
                    LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                    LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                    log.cdgimnasio = cdgimnasio;
                    log.IdentificacionCliente = identificacion;
                    log.FechaCreacion = DateTime.Now;
                    log.UsuarioCreacion = identificacion;
                    // The log description keeps only the last digits, e.g. "Tokenizar Tarjeta
                    // ****1234" for lastDigits 1234.
                    log.Descripcion = "Tokenizar Tarjeta ****" + ultimosCuatro;
                    logBll.Insert(log);
                }
                return true;
            }
            else
            {
                throw new Exception("Error, " + subscription.status.status + "--" + subscription.status.message);
            }
        }

        #region [WebMethods]

        /// <summary>
        /// Returns the gym's configuration row, or null on any failure. This includes an unknown
        /// gym id, because the exception thrown for an invalid gym is caught here as well, so
        /// callers must treat null as "gym not available".
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static tblConfiguracion GetConfiguration(int gymId)
        {
            try
            {
                tblConfiguracion configuration = new tblConfiguracion();
                ConfiguracionBll configurationBll = new ConfiguracionBll(gymId);

                GimnasioBll gbll = new GimnasioBll(gymId);
                if (gbll.ValidateGym(gymId))
                {

                    configuration = configurationBll.GetConfiguration(gymId);
                    return configuration;

                }
                else
                    throw new Exception("El gimnasio al que intenta ingresar no existe, por favor ingrese desde su gimnasio.");
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Looks up a client by identification for use as guardian. Numeric identifications go
        /// through the numeric lookup and others through the string lookup. Blank input, an unknown
        /// gym or any exception, including a null acudientId failing at Trim, yield null.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static gim_clientes GetAcudient(int gymId, string acudientId)
        {
            try
            {
                gim_clientes acudiente = new gim_clientes();
                ClientesBll cliebll = new ClientesBll();
                Funciones fun = new Funciones();

                GimnasioBll gbll = new GimnasioBll();
                if (gbll.ValidateGym(gymId))
                {

                    if (!string.IsNullOrEmpty(acudientId.Trim()))
                    {
                        if (fun.IsNumeric3(acudientId))
                        {
                            acudiente = cliebll.GetClienteByIdentificacion(acudientId, gymId);
                        }
                        else
                        {
                            acudiente = cliebll.GetClienteByIdentifiString(acudientId, gymId);
                        }
                        // The guardian's data goes only to the signed-in member it belongs to; any other caller learns only
                        // that the identification is a client's, which is what the form needs to take it as guardian.
                        global::NorriVo.Core.Session.ObjSession sesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Cliente"];
                        if (acudiente != null && (sesion == null || sesion.cdgimnasio != gymId || sesion.IdentificacionUsuario != acudiente.cli_identifi))
                            return new gim_clientes { cli_identifi = acudiente.cli_identifi };
                        return acudiente;
                    }
                    return null;
                }
                else
                    throw new Exception("El gimnasio al que intenta ingresar no existe, por favor ingrese desde su gimnasio.");
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Fetches client data from the synchronization service for the given identification type
        /// and number. Unlike the other web methods it has no catch, so an invalid gym or a service
        /// failure reaches the caller as an error response.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static clsDatosCliente GetDataClientEafit(int gymId, string clienteId, int typeIdentify)
        {
            clsDatosCliente client = new clsDatosCliente();
            Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas.clsSynchronizationClientWS syncClientWS =
                new Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas.clsSynchronizationClientWS();

            GimnasioBll gbll = new GimnasioBll();
            if (gbll.ValidateGym(gymId))
            {

                client = syncClientWS.GetDataClientPrivotec(typeIdentify.ToString(), clienteId.ToString(), gymId);
                return client;

            }
            else
                throw new Exception("El gimnasio al que intenta ingresar no existe, por favor ingrese desde su gimnasio.");
        }
    
        /// <summary>
        /// Queries the PSE service for the stored transaction, copies its reason code and text onto
        /// Tran, persists Tran and returns the response code as an integer. Authentication uses the
        /// detail's amount, gym and branch. A null answer throws an exception whose message
        /// includes the transaction reference.
        /// </summary>
        private static int getAnswerTransaccion_PSE(global::NorriVo.Core.DAL.PEL_Transaccion Tran, global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet)
        {

            dLogs log = new dLogs();
            PEL_TransaccionesBll bll = new PEL_TransaccionesBll();
            Solnotra.NorriVo.AppCode.Pagos.Autenticacion aut = new Solnotra.NorriVo.AppCode.Pagos.Autenticacion();
            PlacetoPay_PSEPortClient _wsClient = new PlacetoPay_PSEPortClient();
            TransactionInformation data = new TransactionInformation();

            data = _wsClient.getTransactionInformation(
                aut.autenticarPSE(TranDet.det_dcmValor_CI, TranDet.cdgimnasio, TranDet.det_intIdSucursal), Tran.tran_intTransactionId);

            if (data == null)
            {
                throw new Exception("No se encontró la transacción: " + Tran.tran_strReferencia + " en el sistema de pagos. Por favor contacte su gimnasio.");
            }

            Tran.tran_strReasonCode = data.responseReasonCode;
            Tran.tran_strReasonText = data.responseReasonText;

            bll.UpdateTransaccion(Tran);

            // Tran is saved before this conversion runs, and Convert.ToInt32 requires responseCode
            // to be numeric text.
            return Convert.ToInt32(data.responseCode);
        }

        /// <summary>
        /// Parses and reformats the request's REMOTE_ADDR. IPAddress.Parse throws a FormatException
        /// if the variable is not a valid address.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            return IPAddress.Parse(HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]).ToString();
        }

        /// <summary>
        /// Decides which identification to store, then saves the client and, when dataCommerce is
        /// true, also a user. It returns true on success; every failure path throws instead of
        /// returning false.
        /// </summary>
        public static bool SaveRegisterClient(eDatosRegistro datosRegistro, bool dataCommerce)
        {
            #region Variables
            int diasGracia = 0;

            ConfiguracionIngresoBll configIngresoBll =
                new ConfiguracionIngresoBll(datosRegistro.cdgimnasio);
            gim_configuracion_ingreso configIngreso =
                configIngresoBll.GetConfiguracion(datosRegistro.cdgimnasio);

            tblConfiguracion coGym = new tblConfiguracion();
            ConfiguracionBll configBll = new ConfiguracionBll(datosRegistro.cdgimnasio);

            EnvioMail envioMail = new EnvioMail();
            NotSavedClientsBll nscBll = new NotSavedClientsBll();

            bool validarIden = false;
            bool modoEafit = false;
            bool esNumeroIdentActivar = true;
            bool eliminar0Izquierda = false;

            string identificacionAVerificar = "";
            string identificacionValida = "";

            Funciones fcn = new Funciones();
            clsSynchronizationClientWS clientSynchronization = new clsSynchronizationClientWS();
            #endregion
            #region #Verificamos settings
            // validarIden starts from the gym's string-identification setting and can still be
            // forced on below.
            validarIden = configBll.ValidarIdentificacionString(datosRegistro.cdgimnasio);
            coGym = configBll.GetConfiguration(datosRegistro.cdgimnasio);
            ClientesConsecutivoBll clienteConsecutivoBLL = new ClientesConsecutivoBll();

            if (coGym != null)
            {
                // Without a configuration row, both EAFIT mode and leading-zero removal stay off.
                modoEafit = Convert.ToBoolean(coGym.bitModoEAFIT);
                eliminar0Izquierda = coGym.chkSaveAdiliadoSinCerosIzquierda != null ? Convert.ToBoolean(coGym.chkSaveAdiliadoSinCerosIzquierda) : false;
            }
            else
            {
                modoEafit = false;
            }


            #endregion
            #region #Verificacion de identificacion
            // An identification starting with "0" forces validation even when the gym setting is
            // off. identifiClient must be non-empty, because indexing [0] on an empty string
            // throws.
            if (datosRegistro.identifiClient[0].ToString() == "0" && !validarIden)
            {
                validarIden = true;
            }

            // With validation on, a numeric identification is kept as is. A non-numeric one keeps
            // the original for verification but is stored under the gym's next consecutive number:
            // "AB12" with consecutive 57 gives verify "AB12" and valid "57". A consecutive of 0
            // aborts the registration.
            if (validarIden)
            {
                esNumeroIdentActivar = fcn.IsNumeric3(datosRegistro.identifiClient);

                if (esNumeroIdentActivar)
                {
                    identificacionAVerificar = datosRegistro.identifiClient;
                    identificacionValida = datosRegistro.identifiClient;
                }
                else
                {
                    int consecutivo = fcn.TraerConsecutivo(datosRegistro.cdgimnasio);

                    if (consecutivo != 0)
                    {
                        identificacionAVerificar = datosRegistro.identifiClient;
                        identificacionValida = consecutivo.ToString();
                    }
                    else
                    {
                        throw new Exception("No se puede crear el cliente, por favor notifique al gimnasio error consecutivoIdentifi.");
                    }
                }
            }
            else
            {
                identificacionAVerificar = datosRegistro.identifiClient;
                identificacionValida = datosRegistro.identifiClient;
            }





            #endregion

            if (configIngreso != null)
            {
                // Grace days stay 0 when the gym has no entry configuration.
                diasGracia = Convert.ToInt32(configIngreso.intDiasGraciaClientes);
            }

            if (validarIden)
            {
                if (eliminar0Izquierda)
                {
                    String id = identificacionAVerificar;
                    double idCorregido = 0;
                    try
                    {
                        idCorregido = Convert.ToDouble(id);
                    }
                    catch (Exception)
                    {
                        idCorregido = 0;
                    }
                    if (idCorregido > 0)
                    {
                        identificacionAVerificar = id;
                        identificacionValida = idCorregido.ToString();
                    }
                }
            }
            // esNumeroIdentActivar stays true unless validation ran and found a non-numeric
            // identification.
            if (SaveClient(datosRegistro, diasGracia, identificacionValida, identificacionAVerificar, esNumeroIdentActivar))
            {
                if (modoEafit)
                {
                    // In EAFIT mode the saved client is also recorded through SaveClientNotSavedWS
                    // with the stored identification.
                    nscBll.SaveClientNotSavedWS(datosRegistro, identificacionValida);
                }

                #region # Insercion Usuarios desde LandingPage
                if (dataCommerce)
                {
                    // The client is already saved when the user insert runs, so a failure here
                    // throws after the client exists.
                    if (SaveUser(datosRegistro, identificacionValida, esNumeroIdentActivar))
                    {
                        return true;
                    }
                    else
                        throw new Exception("No se pudo insertar el usuario.");
                }
                #endregion

                return true;
            }
            else
            {
                throw new Exception("No se pudo insertar el cliente.");
            }

        }
        #endregion
    }


}
