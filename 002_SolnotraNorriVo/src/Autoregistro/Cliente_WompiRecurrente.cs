/*
 * Code-behind for a self-registration page that works with recurring card payments. Its static
 * helpers read a stored transaction, its detail row, the gym and the client to build the receipt
 * model shown after a subscription attempt. They also save card tokens and recurring-purchase
 * records for several gateways, each keyed by the payment reference plus the gym id. Page scripts
 * can call the web methods to load gym settings, look up a guardian or fetch external client data.
 * Registration of a new client first settles which identification values to store, then saves the
 * client and, optionally, a user. All shared state comes from HttpContext.Current (request and
 * session), since the class declares no fields.
 */
namespace Solnotra.NorriVo.Autoregistro
{
    using Solnotra.NorriVo.AppCode;
    using Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas;
    using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.Entidades;
    using System;
    using System.Data;
    using System.Net;
    using System.Web;
    using System.Web.Services;
    using System.Web.UI;

    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the receipt model from a gateway status string and the stored records. The status
        /// only sets the headline texts and the button flag; every other field is copied or derived
        /// from Tran, TranDet, the gym and the client. The renueve flag chooses where the "begin"
        /// link points.
        /// </summary>
        private static eRespPago getAnswerPetitionSubcription(string tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            Errores.dLogs dlog = new Errores.dLogs();
            eRespPago oPar = new eRespPago();
            Funciones funciones = new Funciones();
            GimnasioBll gimBLL = new GimnasioBll();
            gim_gimnasio gim = gimBLL.GetGymById(TranDet.cdgimnasio);
            // The currency symbol defaults to "$" and is replaced only when the branch's currency
            // row exists and has a non-empty symbol.
            string simbolo = "$";
            SucursalesBll sucursalBLL = new SucursalesBll();
            DataTable dtSuc = sucursalBLL.ConsultaDivisaSucursal(TranDet.cdgimnasio, TranDet.det_intIdSucursal);
            if (dtSuc != null && (dtSuc.Rows.Count > 0 && dtSuc.Rows[0]["div_strSimbolo"].ToString().Length > 0))
            {
                simbolo = dtSuc.Rows[0]["div_strSimbolo"].ToString();
            }
            // A status outside these four cases leaves ResultadoTran, MensajeNuevo and boton
            // unset. The rest of the model is still filled in.
            switch (tI)
            {
                case "FAILED":
                    oPar.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    oPar.MensajeNuevo = "Su pago ha sido fallido";
                    oPar.boton = "1";
                    break;
                case "OK":
                    oPar.ResultadoTran = "TRANSACCIÓN APROBADA";
                    oPar.MensajeNuevo = "Su pago ha sido realizado con éxito";
                    oPar.boton = "0";
                    break;
                case "REJECTED":
                    oPar.ResultadoTran = "TRANSACCIÓN RECHAZADA";
                    oPar.MensajeNuevo = "Su pago ha sido rechazado";
                    oPar.boton = "1";
                    break;
                case "PENDING":
                    oPar.ResultadoTran = "TRANSACCIÓN PENDIENTE";
                    oPar.MensajeNuevo = "Su pago se encuentra pendiente";
                    oPar.boton = "0";
                    // The long pending notice is added only when the stored transaction is also
                    // marked PENDIENTE. It quotes the inscription reference, the gym's phone and
                    // mail, and the transaction id to ask about.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string ticketId = Tran.tran_intTransactionId.ToString();
                        oPar.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        oPar.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        oPar.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        oPar.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        oPar.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        oPar.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + ticketId;
                    }
                    break;
            }

            //Datos para mostrar en la pagina respuesta
            oPar.IdGym = gim.cdgimnasio.ToString();
            oPar.Nit = gim.gim_nit;
            oPar.RazonSocial = gim.gim_razon_social;

            decimal vlrTotal = 0;
            decimal vlrIva = 0;

            // When an admin-cashing id is present and positive, the admin charge is added on top
            // of the plan. For example, valor CI 119, SI 100, admin CI 11.90 and admin SI 10 give
            // a total of 130.90 and tax of 19 + 1.90 = 20.90. If any operand is null, the nullable
            // sum is null and Convert.ToDecimal returns 0.
            if (TranDet.det_intAdminCashingId != null && TranDet.det_intAdminCashingId > 0)
            {
                decimal? valor = TranDet.det_dcmValor_CI + TranDet.det_dcmValorAdmin_CI;
                vlrTotal = System.Convert.ToDecimal(valor);

                valor = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
                decimal? valAdmin = (TranDet.det_dcmValorAdmin_CI - TranDet.det_dcmValorAdmin_SI);

                vlrIva = System.Convert.ToDecimal(valor + valAdmin);
            }
            else
            {
                vlrTotal = TranDet.det_dcmValor_CI;
                vlrIva = TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI;
            }

            // "N2" formats with the current culture's separators and two decimals, and the symbol
            // is prefixed with no space.
            oPar.Valor = simbolo + vlrTotal.ToString("N2");
            oPar.Iva = simbolo + vlrIva.ToString("N2");
            oPar.Fecha = Tran.tran_dtmFecha.ToString();
            // Converts the stored franchise code to a display name. Two codes share each of the
            // MASTERCARD and VERIFIED BY VISA names, and any code not listed is shown as stored.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    oPar.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    oPar.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    oPar.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    oPar.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    oPar.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    oPar.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    oPar.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    oPar.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    oPar.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    oPar.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    oPar.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    oPar.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    oPar.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    oPar.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    oPar.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    oPar.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    oPar.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    oPar.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            oPar.Banco = Tran.tran_strNombreBanco;
            oPar.Descripcion = "PROCESO DE REGISTRO";
            oPar.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            oPar.Recibo = Tran.tran_intTransactionId.ToString();
            oPar.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the caller of the current request, not one stored with
            // the transaction.
            oPar.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            oPar.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            oPar.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            oPar.Correo = cli.cli_mail;
            oPar.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + (gim.gim_telefono) + " o vía email: " + gim.gim_mail;
            oPar.MedioPago = Tran.tran_strMedioPago;
            oPar.Plan = TranDet.det_strNombrePlan;
            oPar.Sucursal = TranDet.det_strNombreSucursal;
            // For a branch still in pre-opening, a fixed phrase replaces the start date. Otherwise
            // the date uses the culture's long date format ("D").
            if (funciones.sucursalEnPreapertura( Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                oPar.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                oPar.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // When renewing, the begin link goes to the member portal's main page of this site,
            // built from the current request's scheme, host and application path. New
            // registrations use the gym's own configured redirect page.
            if (renueve)
            {
                oPar.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
            }
            else
            {
                oPar.PageRedirectBegin = gim.gim_PaginaRedirectInicio;
            }
            // A gym with no registration path gets just the site root plus the application path.
            oPar.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);

            return oPar;
        }

        /// <summary>
        /// Looks up the transaction detail by reference and gym, then stores the recurring purchase
        /// with the already tokenized card. It returns the new positive id. A missing detail or a
        /// non-positive id both end in an exception, so callers never receive 0.
        /// </summary>
        private static int saveAutomaticDebitMercadoPago(string reference, int cdgimnasio, string tarjetaTokenizada)
        {
            PEL_TransaccionDetalle trandet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionesBLL = new PEL_TransaccionesBll();

            trandet = transaccionesBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            if (trandet != null)
            {
                int id = saveRecurringChargeMercadoPago(trandet, tarjetaTokenizada);
                if (id > 0)
                    return id;
                else
                    throw new Exception("Ocurrió un problema al guardar el token");

            }
            else
            {
                throw new Exception("No existe transaccion para la referncia:" + reference);
            }
        }

        /// <summary>
        /// Same lookup, insert and check sequence as the MercadoPago variant, but stores the record
        /// through the Datafast insert.
        /// </summary>
        private static int saveAutomaticDebitDatafast(string reference, int cdgimnasio, string tarjetaTokenizada)
        {
            PEL_TransaccionDetalle trandet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionesBLL = new PEL_TransaccionesBll();

            trandet = transaccionesBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            if (trandet != null)
            {
                int id = saveRecurringChargeDatafast(trandet, tarjetaTokenizada);
                if (id > 0)
                    return id;
                else
                    throw new Exception("Ocurrió un problema al guardar el token");

            }
            else
            {
                throw new Exception("No existe transaccion para la referncia:" + reference);
            }
        }

        /// <summary>
        /// Same lookup, insert and check sequence as the MercadoPago variant, but stores the record
        /// through the Wompi insert.
        /// </summary>
        private static int saveAutomaticDebitWompi(string reference, int cdgimnasio, string tarjetaTokenizada)
        {
            PEL_TransaccionDetalle trandet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionesBLL = new PEL_TransaccionesBll();

            trandet = transaccionesBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            if (trandet != null)
            {
                int id = saveRecurringChargeWompi(trandet, tarjetaTokenizada);
                if (id > 0)
                    return id;
                else
                    throw new Exception("Ocurrió un problema al guardar el token");

            }
            else
            {
                throw new Exception("No existe transaccion para la referncia:" + reference);
            }
        }

        /// <summary>
        /// PlaceToPay path. Unlike the other variants, the token comes from the subscription
        /// answer, and it is saved to the token table before the recurring purchase is written. Its
        /// return value is passed through without a positivity check.
        /// </summary>
        private static int saveAutomaticDebit(TransactionInformationPlaceToPay tI, string reference, int cdgimnasio)
        {
            PEL_TransaccionDetalle trandet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionesBLL = new PEL_TransaccionesBll();

            trandet = transaccionesBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            if (trandet != null)
            {
                if (saveToken(tI.subscription, cdgimnasio, trandet.det_strIdentificacion))
                {
                    string tokenAux = "";
                    // Scans the instrument fields for the "token" keyword. If several match, the
                    // last one wins; if none match, an empty token is passed on.
                    foreach (processorFieldsPlaceToPay processorFields in tI.subscription.instrument)
                    {
                        if (processorFields.keyword == "token")
                        { tokenAux = processorFields.value; }
                    }
                    return saveRecurringCharge(trandet, tokenAux);
                }
                else
                {
                    throw new Exception("Ocurrió un problema al guardar el token");
                }
            }
            else
            {
                throw new Exception("No existe transaccion para la referncia:" + reference);
            }
        }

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
        /// Stores the card token only when the subscription status is "OK". Any other status throws
        /// with the status and its message, so a failed tokenization stops saveAutomaticDebit
        /// before any recurring purchase is written.
        /// </summary>
        private static bool saveToken(subscriptionAnswerPlaceToPay subscription, int cdgimnasio, string identificacion)
        {
            if (subscription.status.status == "OK")
            {
                string ultimosCuatro = "";
                string fechaVencimiento = "";
                string tokenAux = "";
                string franquicia = "";
                string cuotas = "";
                // Keywords are compared case-sensitively, and later duplicates overwrite earlier
                // ones.
                foreach (processorFieldsPlaceToPay processorFields in subscription.instrument)
                {
                    if (processorFields.keyword == "token")
                    { tokenAux = processorFields.value; }
                    if (processorFields.keyword == "lastDigits")
                    { ultimosCuatro = processorFields.value; }
                    if (processorFields.keyword == "validUntil")
                    { fechaVencimiento = processorFields.value; }
                    if (processorFields.keyword == "franchiseName")
                    { franquicia = processorFields.value; }
                    if (processorFields.keyword == "installments")
                    { cuotas = processorFields.value.ToString(); }
                }
                global::NorriVo.Core.DAL.PEL_Tokens token = new global::NorriVo.Core.DAL.PEL_Tokens();
                global::NorriVo.Core.BLL.PEL_TokenBll tokenBLL = new global::NorriVo.Core.BLL.PEL_TokenBll();

                token.cdgimnasio = cdgimnasio;
                token.tk_Franquicia = franquicia;
                token.tk_Identificacion = identificacion;
                token.tk_NombreBanco = "";
                // The installments field must be present and numeric. An empty or non-numeric
                // value makes Convert.ToInt32 throw.
                token.tk_NumeroCuotas = Convert.ToInt32(cuotas);
                token.tk_TokenId = tokenAux;
                token.tk_UltimosCuatro = ultimosCuatro;
                token.tk_Activa = true;

                // The audit entry, which shows only the last four digits, is written only when the
                // token insert reports success. The client identification is recorded as both the
                // subject and the creating user.
                if (tokenBLL.InsertToken(token))
                {
                    LogMovimientoDebitoAutomatico logDA = new LogMovimientoDebitoAutomatico();
                    LogMovimientoDebitoAutomaticoBll logDABLL = new LogMovimientoDebitoAutomaticoBll();

                    logDA.cdgimnasio = cdgimnasio;
                    logDA.IdentificacionCliente = identificacion;
                    logDA.FechaCreacion = DateTime.Now;
                    logDA.UsuarioCreacion = identificacion;
                    logDA.Descripcion = "Tokenizar Tarjeta ****" + ultimosCuatro;
                    logDABLL.Insert(logDA);
                }

                return true;
            }
            else
            {
                throw new Exception("Error, " + subscription.status.status + "--" + subscription.status.message);
            }
        }

        /// <summary>
        /// Returns the gym's configuration for the page. An unknown gym and any other failure are
        /// both caught, so the caller sees null in either case and cannot tell them apart.
        /// </summary>
        [WebMethod]
        public static tblConfiguracion GetConfiguration(int gymId)
        {
            try
            {
                tblConfiguracion oPar = new tblConfiguracion();
                ConfiguracionBll configuracionBLL = new ConfiguracionBll(gymId);
                global::NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new GimnasioBll(gymId);

                if (gimnasioBLL.ValidateGym(gymId))
                {
                    oPar = configuracionBLL.GetConfiguration(gymId);
                    return oPar;
                }
                else
                {
                    throw new Exception("El gimnasio al que intenta ingresar no existe, por favor ingrese desde su gimnasio.");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Finds a client by identification for use as guardian. It returns null for an unknown
        /// gym, a blank id, a null id (Trim throws and the catch swallows it) or any lookup error.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static gim_clientes GetAcudient(int gymId, string acudientId)
        {
            try
            {
                gim_clientes oPar = new gim_clientes();
                ClientesBll clientesBLL = new ClientesBll();

                Funciones funcion = new Funciones();
                global::NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new GimnasioBll();

                if (gimnasioBLL.ValidateGym(gymId))
                {
                    if (!string.IsNullOrEmpty(acudientId.Trim()))
                    {
                        // Ids that IsNumeric3 accepts go through the numeric lookup; all others go
                        // through the string lookup.
                        if (funcion.IsNumeric3(acudientId))
                        {
                            oPar = clientesBLL.GetClienteByIdentificacion(acudientId, gymId);
                        }
                        else
                        {
                            oPar = clientesBLL.GetClienteByIdentifiString(acudientId, gymId);
                        }

                        // The guardian's data goes only to the signed-in member it belongs to; any other caller learns only
                        // that the identification is a client's, which is what the form needs to take it as guardian.
                        global::NorriVo.Core.Session.ObjSession sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
                        if (oPar != null && (sesion == null || sesion.cdgimnasio != gymId || sesion.IdentificacionUsuario != oPar.cli_identifi))
                            return new gim_clientes { cli_identifi = oPar.cli_identifi };
                        return oPar;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    throw new Exception("El gimnasio al que intenta ingresar no existe, por favor ingrese desde su gimnasio.");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches client data from the external synchronization service after checking the gym.
        /// This method has no catch, so an unknown gym or a service error reaches the caller as an
        /// exception rather than as null.
        /// </summary>
        [WebMethod]
        public static clsDatosCliente GetDataClientPrivotec(int gymId, string clienteId, int typeIdentify)
        {
            clsDatosCliente oPar = new clsDatosCliente();
            clsSynchronizationClientWS synchronizationClientWS = new clsSynchronizationClientWS();
            global::NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new GimnasioBll();

            if (gimnasioBLL.ValidateGym(gymId))
            {
                oPar = synchronizationClientWS.GetDataClientPrivotec(typeIdentify.ToString(), clienteId.ToString(), gymId);
                return oPar;
            }
            else
            {
                throw new Exception("El gimnasio al que intenta ingresar no existe, por favor ingrese desde su gimnasio.");
            }
        }

        /// <summary>
        /// Queries the PSE service for the current state of a stored transaction. The reason code
        /// and text are written back to the database before the numeric response code is returned.
        /// </summary>
        private static int getAnswerTransaccion_PSE(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            Errores.dLogs dlog = new Errores.dLogs();
            PEL_TransaccionesBll hlp = new PEL_TransaccionesBll();
            AppCode.Pagos.Autenticacion aut = new AppCode.Pagos.Autenticacion();
            wsPSE_P2P.PlacetoPay_PSEPortClient wsPSE = new wsPSE_P2P.PlacetoPay_PSEPortClient();
            wsPSE_P2P.TransactionInformation tI = new wsPSE_P2P.TransactionInformation();
            // The authentication is built from the detail's with-tax amount, gym and branch, and
            // the query uses the transaction id saved when the payment began.
            tI = wsPSE.getTransactionInformation(aut.autenticarPSE(TranDet.det_dcmValor_CI, TranDet.cdgimnasio, TranDet.det_intIdSucursal), Tran.tran_intTransactionId);
            if (tI == null)
            {
                throw new Exception("No se encontró la transacción: " + Tran.tran_strReferencia + " en el sistema de pagos. Por favor contacte su gimnasio.");
            }

            // The reason fields are saved on every call, so the stored transaction always reflects
            // the latest answer from the payment service.
            Tran.tran_strReasonCode = tI.responseReasonCode;
            Tran.tran_strReasonText = tI.responseReasonText;
            hlp.UpdateTransaccion(Tran);

            return Convert.ToInt32(tI.responseCode);
        }

        /// <summary>
        /// Parses REMOTE_ADDR so the result is IPAddress's normalized text. A missing or malformed
        /// value makes IPAddress.Parse throw.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            var ip = IPAddress.Parse(HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]);
            return ip.ToString();
        }

        /// <summary>
        /// Registers a new client and returns true, or throws when the consecutive, client or user
        /// step fails. The identification handling yields two values: identificacionSt, which is
        /// what gets saved and queued, and identificacionInt. The consecutivoInt flag is passed on
        /// so the saves know which case applied.
        /// </summary>
        public static bool SaveRegisterClient(eDatosRegistro datosRegistro, bool dataCommerce)
        {
            int diaGracia = 0;
            ConfiguracionIngresoBll configBLL = new ConfiguracionIngresoBll(datosRegistro.cdgimnasio);
            gim_configuracion_ingreso gimConfIng = configBLL.GetConfiguracion(datosRegistro.cdgimnasio);
            tblConfiguracion oConfigGimnasio = new tblConfiguracion();
            ConfiguracionBll confGimnasioBLL = new ConfiguracionBll(datosRegistro.cdgimnasio);
            EnvioMail envioMail = new EnvioMail();
            NotSavedClientsBll notSavedClientsBLL = new NotSavedClientsBll();
            bool esNumerico = false;
            bool modoPRIVOTEC = false;
            bool consecutivoInt = true;
            string identificacionInt = "";
            string identificacionSt = "";
            Funciones funciones = new Funciones();

            clsSynchronizationClientWS synchronizationMasterData = new clsSynchronizationClientWS();

            // When this returns true, the numeric path below is taken.
            esNumerico = confGimnasioBLL.ValidarIdentificacionString(datosRegistro.cdgimnasio);
            oConfigGimnasio = confGimnasioBLL.GetConfiguration(datosRegistro.cdgimnasio);
            ClientesConsecutivoBll clienteConsecutivoBLL = new ClientesConsecutivoBll();

            if (oConfigGimnasio != null)
            {
                // With no configuration row, the client is never queued for the external system.
                modoPRIVOTEC = Convert.ToBoolean(oConfigGimnasio.bitModoPRIVOTEC); // si es true se puede insertar el usuario en PRIVOTEC
            }
            else
            {
                modoPRIVOTEC = false;
            }

            // An id starting with '0' forces the numeric path even for gyms that allow letters, so
            // "0123" is kept as the string "0123" with its leading zero. An empty identifiClient
            // throws here, because index 0 does not exist.
            if (datosRegistro.identifiClient[0].ToString() == "0" && esNumerico == false)
            {
                esNumerico = true;
            }

            if (esNumerico) // se valida si la identificacion suministrada es solo numeros o i el gimnasio es solo numerico
            {
                // A numeric-looking id is used as given for both values, and consecutivoInt stays
                // true.
                consecutivoInt = funciones.IsNumeric3(datosRegistro.identifiClient);

                if (consecutivoInt) //si la identificacion suministrada es númerica  se toma entonces el valor de esta
                {
                    identificacionInt = datosRegistro.identifiClient;
                    identificacionSt = datosRegistro.identifiClient;
                }
                else
                {
                    // A non-numeric id on the numeric path takes the gym's next consecutive as the
                    // saved value. For example, "AB12" with consecutive 5071 gives
                    // identificacionSt "5071" and identificacionInt "AB12", with consecutivoInt
                    // false. A consecutive of 0 aborts the registration.
                    int consecutivoValor = funciones.TraerConsecutivo(datosRegistro.cdgimnasio);

                    if (consecutivoValor != 0) //si la identificacion suministrada no es númerica y se tomará el consecutivo 
                    {
                        identificacionInt = datosRegistro.identifiClient;
                        identificacionSt = consecutivoValor.ToString();
                    }
                    else
                    {
                        throw new Exception("No se puede crear el cliente, por favor notifique al gimnasio error consecutivoIdentifi.");
                    }
                }
            }
            else // se guarda el numero de identificacion con letras
            {
                identificacionInt = datosRegistro.identifiClient;
                identificacionSt = datosRegistro.identifiClient;
            }

            // Grace days stay 0 when the gym has no entry configuration.
            if (gimConfIng != null)
            {
                diaGracia = Convert.ToInt32(gimConfIng.intDiasGraciaClientes);
            }

            // The order matters: the client row must exist before it is queued for the external
            // system or given a user. The queue call's result is not checked, so only the client
            // and user saves can make this method throw.
            if (SaveClient(datosRegistro, diaGracia, identificacionSt, identificacionInt, consecutivoInt))
            {
                if (modoPRIVOTEC)
                {
                    notSavedClientsBLL.SaveClientNotSavedWS(datosRegistro, identificacionSt);
                }
                // dataCommerce adds a user for the new client. Without it, the method returns true
                // right after the client save and the optional queue step.
                if (dataCommerce)
                {
                    if (SaveUser(datosRegistro, identificacionSt, consecutivoInt))
                    {
                        return true;
                    }
                    else
                    {
                        throw new Exception("No se pudo insertar el usuario.");
                    }
                }
                return true;
            }
            else
            {
                throw new Exception("No se pudo insertar el cliente.");
            }
        }
        
    }
}
