/*
 * Looks up, after a card-tokenization payment, what the payment gateway says about a transaction
 * reference, saves that result and returns a filled eRespPago for the browser. GetDataTransaction
 * takes the gym code from the employee session and calls processTransaction. processTransaction
 * queries the gateway, then updateTransaction writes the gateway's subscription status into the
 * stored transaction row and logs the payment. processPayBySubscription then reloads that row,
 * marks it used, stores the card token through saveAutomaticDebit and saveToken when the
 * subscription is OK, and builds the answer with one of the two answer builders. Every failure is
 * thrown as an exception, and the stored transaction row for the reference and gym must already
 * exist.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Errores;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Entities = Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using PlaceToPay = Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;


namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_AnswerTokenize : System.Web.UI.Page
    {
        /// <summary>
        /// The page render does no payment work. It returns early when RegistrarSesion reports no
        /// session, and otherwise only reads the Empleado session object, while the lookup itself
        /// happens in the static web method.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession session = new ObjSession();
            // A missing session key yields null from the indexer, and the cast passes that null
            // through rather than throwing.
            session = (ObjSession)Session["Empleado"];
        }

        /// <summary>
        /// Funcion que consulta los datos de la transaccion a consultar
        /// </summary>
        /// <param name="referencia">Parametro con el id de la transaccion a consultar</param>
        /// <returns>Retorna una clase con los datos de la transaccion</returns>
        [System.Web.Services.WebMethod]
        public static eRespPago GetDataTransaction(string referencia)
        {
            // As a static page method it has no Page instance, so the session comes through
            // HttpContext.Current. The gym code that scopes every later lookup comes from the
            // session, not from the caller, so a caller only supplies the reference.
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // A missing or expired session is reported with the fixed message SessionFailed, which
            // differs from the Spanish messages thrown by the payment steps below.
            if (session == null)
            {
                throw new Exception("SessionFailed");
            }
            // Any exception raised by processing, querying, updating or token saving reaches the
            // caller of the web method unchanged.
            return processTransaction(referencia, session.cdgimnasio); ;
        }

        /// <summary>
        /// Consulta la información de el pago enviada por la pasarela de pagos, esta información corresponde a la subscripción con la que se hace el pago
        /// </summary>
        private static eRespPago processTransaction(string reference, int cdgimnasio)
        {
            // A new gateway object is created for each call, so no state is carried between
            // requests, and the transaction is requested by reference, gym code and the flag true.
            IPaymentGateway payment = new PlaceToPay.PlaceToPay();
            //se consulta la información de la transaccion
            Entities.PlaceToPay.TransactionInformationPlaceToPay tICollect = payment.getTransaction(reference, cdgimnasio, true);

            // A null answer and an answer without status raise different exceptions, so the caller
            // can tell a failed query from an incomplete reply.
            if (tICollect != null)
            {
                if (tICollect.status != null)
                {
                    // The stored row is updated before the answer is built because the answer
                    // builders read state, franchise code, authorization, reason and date from the
                    // stored row, not from the gateway object.
                    if (updateTransaction(tICollect, cdgimnasio, reference, true, ""))
                    {
                        // renueve is passed as false, so if the request-level builder is reached,
                        // the start redirect is the gym's own configured page.
                        return processPayBySubscription(tICollect, reference, cdgimnasio, DateTime.Now.Date.ToString("yyyy-MM-dd"), false);
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al actualizar la transacción");
                    }
                }
                else
                {
                    throw new Exception("Error en la respuesta");
                }
            }
            else
            {
                throw new Exception("Ocurrió un problema al consultar la transacción");
            }
        }
        /// <summary>
        /// Marca la transacción como usada, guarda el token si la subscripción fue aprobada y arma la respuesta
        /// </summary>
        private static eRespPago processPayBySubscription(Entities.PlaceToPay.TransactionInformationPlaceToPay tI, string referenceSubscription, int cdgimnasio, string dateInit, bool renueve)
        {
            IPaymentGateway payment = new PlaceToPay.PlaceToPay();
            // Detail and header rows are fetched separately by the same reference and gym. The
            // header is read again here, after updateTransaction, so it carries the values just
            // saved.
            PEL_TransaccionDetalle detailTran = new PEL_TransaccionDetalle();
            PEL_Transaccion Tran = new PEL_Transaccion();
            PEL_TransaccionesBll tranBll = new PEL_TransaccionesBll();
            detailTran = tranBll.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            Tran = tranBll.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            // The used flag is set before any status is examined, so a reference is marked used
            // for rejected, pending and failed results too, not only approved ones.
            Tran.tran_bitUsada = true;
            // Only the failure path matters here: it stops processing before any token is stored
            // or any answer is built.
            if (tranBll.UpdateTransaccion(Tran))
            {
            }
            else
            {
                throw new Exception("No se pudo actualizar subscripción");
            }

            gim_clientes cli = new gim_clientes();
            ClientesBll cliBll = new ClientesBll();

            gim_gimnasio gym = new gim_gimnasio();
            GimnasioBll gymBll = new GimnasioBll();

            // The client is found by the identification on the detail row and the gym on the
            // header row. Both answer builders read the client's name and mail, so a matching
            // client must exist for the answer to be built.
            cli = cliBll.GetClienteByIdentificacionYGym(detailTran.det_strIdentificacion, Tran.cdgimnasio);
            gym = gymBll.GetGymById(Tran.cdgimnasio);

            eRespPago RespPaynet = new eRespPago();
            // Two status levels are checked. The outer status belongs to the whole gateway
            // request, and only when it is APPROVED is the subscription's own status examined.
            // Every other request status is passed as a plain string to
            // getAnswerPetitionSubcription.
            switch (tI.status.status)
            {
                //Transaccion aprobada
                case "APPROVED":
                    switch (tI.subscription.status.status)
                    {
                        // Only an OK subscription stores a token. saveAutomaticDebit runs before
                        // the answer is built, so a token that cannot be stored throws instead of
                        // showing an approval.
                        case "OK":
                            string token = "";
                            string franquicia = "";

                            foreach (Entities.PlaceToPay.processorFieldsPlaceToPay data in tI.subscription.instrument)
                            {
                                if (data.keyword == "token")
                                {
                                    token = data.value;
                                }
                                if (data.keyword == "franchise")
                                {
                                    franquicia = data.value;
                                }
                            }
                            string codAprobacion = "";
                            string codMensaje = "";
                            string bancoCUS = "";
                            string ultimosCuatro = "";
                            //caputura respuesta
                            codAprobacion = tI.subscription.status.reason;
                            codMensaje = tI.subscription.status.message;

                            if (saveAutomaticDebit(tI, referenceSubscription, cdgimnasio))
                            {

                            }
                            else
                            {
                                throw new Exception("Ocurrió un error al guardar token");
                            }
                            // OK, REJECTED, PENDING and FAILED all use the same builder, which
                            // chooses its texts from the subscription status itself.
                            RespPaynet = getAnswerPaySubcription(tI, Tran, detailTran, cli, renueve);
                            break;
                        case "REJECTED":
                            RespPaynet = getAnswerPaySubcription(tI, Tran, detailTran, cli, renueve);
                            break;
                        case "PENDING":
                            RespPaynet = getAnswerPaySubcription(tI, Tran, detailTran, cli, renueve);
                            break;
                        case "FAILED":
                            RespPaynet = getAnswerPaySubcription(tI, Tran, detailTran, cli, renueve);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    // The request-level status string drives that builder's cases. For example, a
                    // request status of REJECTED yields the rejected texts and boton 1, while a
                    // status outside its four cases leaves those texts unset.
                    RespPaynet = getAnswerPetitionSubcription(tI.status.status, Tran, detailTran, cli, renueve);
                    break;

            }
            return RespPaynet;
        }
        /// <summary>
        /// Actualiza la transacción en el proceso de creación de subscripción con la información enviada por la pasarela, en caso de que sea aprobada se guarda información de token, en caso de que sea rechazada guarda información de la intención de pago y el código de resuesta
        /// </summary>
        /// <param name="reference">Id de referencia</param>
        /// <returns>Retorna true al realizar el update de la transacción </returns>
        private static bool updateTransaction(Entities.PlaceToPay.TransactionInformationPlaceToPay tICollect, int cdgimnasio, string reference, bool automaticDebit, string token)
        {
            dLogs AddError = new dLogs();
            PEL_TransaccionesBll tranBll = new PEL_TransaccionesBll();
            PEL_Transaccion Tran = new PEL_Transaccion();
            // The row is looked up by reference and gym, and a null result ends in the exception
            // thrown at the bottom of this method.
            Tran = tranBll.GetTransactionByReferencia(reference, cdgimnasio);

            if (Tran != null)
            {
                Tran.bits_replica = "111111111111111111111111111111";
                // When the gateway answer has no subscription block, the row is saved with only
                // its bits_replica value changed, and the payment log is still written.
                if (tICollect.subscription != null)
                {
                    string franquicia = "";
                    string token_ = "";
                    // Scans the instrument key/value pairs. A repeated keyword keeps its last
                    // value, and a missing one leaves an empty string.
                    foreach (Entities.PlaceToPay.processorFieldsPlaceToPay data in tICollect.subscription.instrument)
                    {
                        if (data.keyword == "franchise")
                        {
                            franquicia = data.value;
                        }
                        if (data.keyword == "token")
                        {
                            token_ = data.value;
                        }
                    }
                    //guarda estado de la respuesta
                    string estado = "";
                    // Maps the gateway subscription status to the Spanish state stored on the row.
                    // For example, PENDING becomes PENDIENTE, which later makes the answer
                    // builders add the long pending notice. An unknown status stores an empty
                    // state.
                    switch (tICollect.subscription.status.status)
                    {
                        case "OK":
                            estado = "APROBADA";
                            break;
                        case "REJECTED":
                            estado = "RECHAZADA";
                            break;

                        case "PENDING":
                            estado = "PENDIENTE";
                            break;
                        case "FAILED":
                            estado = "FALLIDA";
                            break;
                        default:
                            break;
                    }

                    // Convert.ToDateTime parses the gateway date with the current culture. It
                    // throws FormatException on text it cannot parse and gives DateTime.MinValue
                    // for a null string.
                    Tran.tran_dtmFecha = Convert.ToDateTime(tICollect.subscription.status.date);
                    // The gateway reason is stored both as the CUS authorization and as the reason
                    // code, so the answer's Motivo repeats it ahead of the message text.
                    Tran.tran_strAutorizacion_CUS = tICollect.subscription.status.reason;
                    Tran.tran_strCodigoFranquicia = franquicia;

                    Tran.tran_strReasonCode = tICollect.subscription.status.reason;
                    Tran.tran_strReasonText = tICollect.subscription.status.message;
                    Tran.tran_strEstado = estado;
                    // Every row updated here gets the fixed payment method TC and payment type
                    // SUBSCRIPCIÓN. Bank and currency are cleared, so the answer's amounts begin
                    // with an empty currency prefix.
                    Tran.tran_strMedioPago = "TC";
                    Tran.tran_strNombreBanco = "";
                    Tran.tran_strTipoMoneda = "";
                    Tran.tran_strTipoPago = "SUBSCRIPCIÓN";
                    Tran.tran_strTokenUtilizado = token_;
                }
                // The payment log is written only after the row update succeeds. A log insert that
                // does not return 1 is only recorded through dLogs and does not fail the call,
                // whereas a failed update throws.
                if (tranBll.UpdateTransaccion(Tran))
                {
                    LogPagosBll logPagosBll = new LogPagosBll();
                    if (logPagosBll.InsertLogPago(Tran.tran_strReferencia, Tran.cdgimnasio, null, null, null) != 1)
                    {
                        AddError.EscribirError("No se guardo el log de pago para la transaccion" + Tran.tran_strReferencia.ToString());
                    }
                    return true;
                }
                else
                {
                    throw new Exception("Ocurrió un error al actualizar la transaccion");
                }
            }
            else
            {
                throw new Exception("No existe transaccion sin usar");
            }
        }
        /// <summary>
        /// Obtiene la información de la transacción para enviar la respuesta final + información del cliente y gimnasio
        /// </summary>
        private static eRespPago getAnswerPaySubcription(Entities.PlaceToPay.TransactionInformationPlaceToPay tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            // AddError is created but not used in this method.
            Errores.dLogs AddError = new Errores.dLogs();
            eRespPago respPago = new eRespPago();
            Funciones fun = new Funciones();
            // GimnasioBll is built for the detail row's gym, and that gym supplies the tax id,
            // company name, contact phone and mail, and the id used in the redirect links.
            GimnasioBll gymBll = new GimnasioBll(TranDet.cdgimnasio);
            gim_gimnasio gym = gymBll.GetGymById(TranDet.cdgimnasio);

            // Sets the title, message and boton value from the subscription status: boton is 1 for
            // FAILED and REJECTED and 0 for OK and PENDING. Any other status leaves these three
            // unset while the rest of the answer is still filled.
            switch (tI.subscription.status.status)
            {
                case "FAILED":
                    respPago.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    respPago.MensajeNuevo = "Su pago ha sido fallido";
                    respPago.boton = "1";
                    break;
                case "OK":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    respPago.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    respPago.boton = "0";
                    break;
                case "REJECTED":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    respPago.MensajeNuevo = "Su inscripción ha sido rechazada";
                    respPago.boton = "1";
                    break;
                case "PENDING":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    respPago.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    respPago.boton = "0";
                    // The long pending notice is added only when the stored state is PENDIENTE,
                    // which updateTransaction sets from a PENDING subscription. It quotes the
                    // detail reference and the numeric transaction id of the row.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string referencia = Tran.tran_intTransactionId.ToString();
                        respPago.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        respPago.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        respPago.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        respPago.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        respPago.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gym.gim_telefono;
                        respPago.MensajePendiente += " o enviar un correo electronico a " + gym.gim_mail + " y preguntar por el estado de la transacción: " + referencia;
                    }
                    break;
            }

            respPago.IdGym = gym.cdgimnasio.ToString();
            respPago.Nit = gym.gim_nit;
            respPago.RazonSocial = gym.gim_razon_social;
            // N0 formats with group separators and no decimals, using the current culture. For
            // example, det_dcmValor_CI 119000 and det_dcmValor_SI 100000 with an empty currency
            // give Valor " $ 119,000" and Iva " $ 19,000" under a comma-grouping culture, because
            // Iva is the difference between the two values.
            respPago.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");
            respPago.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            // The date shown is the one parsed from the gateway in updateTransaction, formatted
            // with the current culture's default pattern.
            respPago.Fecha = Tran.tran_dtmFecha.ToString();
            // Turns the stored franchise code into a display name. Some names are reached from two
            // codes, and a code not listed is shown as it is stored.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    respPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    respPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    respPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    respPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    respPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    respPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    respPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respPago.Banco = Tran.tran_strNombreBanco;
            respPago.Descripcion = TranDet.det_strTipoCompra;
            respPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respPago.Recibo = Tran.tran_intTransactionId.ToString();
            respPago.Referencia = Tran.tran_strReferencia;
            // REMOTE_ADDR is the address of the connection that made the current web method
            // request.
            respPago.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            respPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respPago.Correo = cli.cli_mail;
            respPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            respPago.MedioPago = Tran.tran_strMedioPago;
            respPago.Plan = TranDet.det_strNombrePlan;
            respPago.Sucursal = TranDet.det_strNombreSucursal;
            // The branch id is converted with Convert.ToInt32. When Funciones reports the branch
            // as in pre-opening, a fixed text replaces the start date; otherwise the date uses the
            // current culture's long date pattern "D".
            if (fun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respPago.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // Both links point to the client main page for this gym, built from the request's
            // scheme, host and port, then the application path, then the page path and the gym id.
            respPago.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio;
            respPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio;
            return respPago;
        }
        /// <summary>
        /// Guarda la información de la suscripcion para poder realizar los cobros futuros de forma automática
        /// </summary>
        private static bool saveAutomaticDebit(Entities.PlaceToPay.TransactionInformationPlaceToPay tI, string reference, int cdgimnasio)
        {
            PEL_TransaccionDetalle Det = new PEL_TransaccionDetalle();
            // The detail row supplies the client identification that the token is stored under,
            // and a missing row throws with the reference in the message.
            PEL_TransaccionesBll tranBll = new PEL_TransaccionesBll(cdgimnasio);
            Det = tranBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            // This method either returns true or throws: a false result from saveToken is turned
            // into an exception, so callers never see false.
            if (Det != null)
            {
                //save token
                if (saveToken(tI.subscription, cdgimnasio, Det.det_strIdentificacion))
                {
                    return true;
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

        /// <summary>
        /// Guarda la información del token enviado por la pasarela al momento de crear la subscripcion
        /// </summary>
        /// <param name="subscription">Información de la subscripción</param>
        private static bool saveToken(Entities.PlaceToPay.subscriptionAnswerPlaceToPay subscription, int cdgimnasio, string identificacion)
        {
            // Only an OK subscription is saved; any other status throws with the status and the
            // gateway message joined by "--".
            if (subscription.status.status == "OK")
            {
                string ultimosCuatro = "";
                string validUntil = "";
                string token = "";
                string franquicia = "";
                // installments starts as "0" so that Convert.ToInt32 always receives a number when
                // the keyword is absent. A null or empty value also maps to "0", and a non-numeric
                // value makes Convert.ToInt32 throw FormatException.
                string installments = "0";
                //se guarda la información del token
                foreach (Entities.PlaceToPay.processorFieldsPlaceToPay data in subscription.instrument)
                {
                    if (data.keyword == "token")
                    {
                        token = data.value;
                    }
                    if (data.keyword == "lastDigits")
                    {
                        ultimosCuatro = data.value;
                    }
                    if (data.keyword == "validUntil")
                    {
                        validUntil = data.value;
                    }
                    if (data.keyword == "franchiseName")
                    {
                        franquicia = data.value;
                    }
                    if (data.keyword == "installments")
                    {
                        installments = data.value != null && data.value.ToString() != "" ? data.value.ToString() : "0";
                    }
                }
                PEL_Tokens token_ = new PEL_Tokens();
                PEL_TokenBll tokenBLL = new PEL_TokenBll();
                token_.cdgimnasio = cdgimnasio;
                token_.tk_Franquicia = franquicia;
                token_.tk_Identificacion = identificacion;
                // The bank name is left empty for tokenized cards, and each inserted token is
                // stored as active.
                token_.tk_NombreBanco = "";
                token_.tk_NumeroCuotas = Convert.ToInt32(installments);
                token_.tk_TokenId = token;
                token_.tk_UltimosCuatro = ultimosCuatro;
                token_.tk_Activa = true;
                // The movement log is written only after the token insert succeeds, and its own
                // result is not checked. A false from InsertToken is returned to the caller, which
                // turns it into an exception.
                if (tokenBLL.InsertToken(token_))
                {
                    //insert log movimiento débito
                    LogMovimientoDebitoAutomatico logMovimiento = new LogMovimientoDebitoAutomatico();
                    LogMovimientoDebitoAutomaticoBll logMovimientoBll = new LogMovimientoDebitoAutomaticoBll();
                    logMovimiento.cdgimnasio = cdgimnasio;
                    logMovimiento.IdentificacionCliente = identificacion;
                    logMovimiento.FechaCreacion = DateTime.Now;
                    // The client identification is recorded as both the client and the creating
                    // user, since no employee user is passed into this method.
                    logMovimiento.UsuarioCreacion = identificacion;
                    // For example, lastDigits "4242" gives the description "Tokenizar Tarjeta
                    // ****4242". An absent keyword leaves only the four asterisks.
                    logMovimiento.Descripcion = "Tokenizar Tarjeta ****" + ultimosCuatro;

                    logMovimientoBll.Insert(logMovimiento);
                    return true;
                }
                return false;
            }
            else
            {
                throw new Exception("Error, " + subscription.status.status + "--" + subscription.status.message);
            }
        }

        /// <summary>
        /// Builds the same answer as getAnswerPaySubcription, but its texts depend on the
        /// request-level status string in tI rather than the subscription status, and its redirect
        /// links depend on renueve.
        /// </summary>
        private static eRespPago getAnswerPetitionSubcription(string tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            Errores.dLogs AddError = new Errores.dLogs();
            eRespPago respPago = new eRespPago();
            Funciones fun = new Funciones();
            GimnasioBll gymBll = new GimnasioBll(TranDet.cdgimnasio);
            gim_gimnasio gym = gymBll.GetGymById(TranDet.cdgimnasio);

            // Only the four listed values set the title, message and boton value. Any other
            // request status leaves them unset while the gym, client and amount fields below are
            // still filled.
            switch (tI)
            {
                case "FAILED":
                    respPago.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    respPago.MensajeNuevo = "Su pago ha sido fallido";
                    respPago.boton = "1";
                    break;
                case "OK":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    respPago.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    respPago.boton = "0";
                    break;
                case "REJECTED":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    respPago.MensajeNuevo = "Su inscripción ha sido rechazada";
                    respPago.boton = "1";
                    break;
                case "PENDING":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    respPago.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    respPago.boton = "0";
                    // As in the subscription builder, the pending notice depends on the stored
                    // row's state, not on tI, so it appears only when the row already holds
                    // PENDIENTE.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string referencia = Tran.tran_intTransactionId.ToString();
                        respPago.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        respPago.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        respPago.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        respPago.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        respPago.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gym.gim_telefono;
                        respPago.MensajePendiente += " o enviar un correo electronico a " + gym.gim_mail + " y preguntar por el estado de la transacción: " + referencia;
                    }
                    break;
            }

            respPago.IdGym = gym.cdgimnasio.ToString();
            respPago.Nit = gym.gim_nit;
            respPago.RazonSocial = gym.gim_razon_social;
            // Amounts use the same rule as the other builder: the value with tax comes from
            // det_dcmValor_CI, and the tax shown is det_dcmValor_CI minus det_dcmValor_SI, both in
            // N0 format.
            respPago.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");
            respPago.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            respPago.Fecha = Tran.tran_dtmFecha.ToString();
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    respPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    respPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    respPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    respPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    respPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    respPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    respPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            respPago.Banco = Tran.tran_strNombreBanco;
            respPago.Descripcion = TranDet.det_strTipoCompra;
            respPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respPago.Recibo = Tran.tran_intTransactionId.ToString();
            respPago.Referencia = Tran.tran_strReferencia;
            respPago.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            respPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respPago.Correo = cli.cli_mail;
            respPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail;
            respPago.MedioPago = Tran.tran_strMedioPago;
            respPago.Plan = TranDet.det_strNombrePlan;
            respPago.Sucursal = TranDet.det_strNombreSucursal;
            // A branch in pre-opening shows a fixed text instead of the detail row's start date,
            // as in the other builder.
            if (fun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respPago.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // With renueve set, the start link is the client main page for this gym. Without it,
            // the gym's configured gim_PaginaRedirectInicio is used as stored. In both cases the
            // register link is the request authority and application path followed by
            // gim_urlRegistro, or by nothing when it is null. For example, application path /app
            // and gim_urlRegistro /Registro give the authority followed by /app/Registro.
            if (renueve)
            {
                respPago.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio;
                respPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }
            else
            {
                respPago.PageRedirectBegin = gym.gim_PaginaRedirectInicio;
                respPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro);
            }
            return respPago;
        }
    }
}
