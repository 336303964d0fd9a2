/*
 * Serves the page that a signed-in client reaches after card tokenization, plus a static page
 * method that client script calls with a payment reference to get the outcome. GetDataTransaction
 * checks the session and that the reference belongs to the session user. processTransaction then
 * asks the PlaceToPay gateway class for the transaction and writes the subscription result onto
 * the stored record through updateTransaction. processPayBySubscription marks the record used and
 * saves the card token when the subscription is OK. It then builds an eRespPago through
 * getAnswerPaySubcription or, for request statuses other than APPROVED,
 * getAnswerPetitionSubcription. State is shared only through the "Cliente" session entry and the
 * records reached through the BLL classes.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo;
using Errores;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_;


using Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_AnswerTokenize : System.Web.UI.Page
    {
        #region EVENTOS

      

        /// <summary>
        /// Checks the session only on the first GET, so postbacks skip it. A visitor with no
        /// "Cliente" session goes to the login page and keeps the id query value: for example,
        /// ?id=7 on this page becomes IniciaSession.aspx?id=7.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                ObjSession objSession = new ObjSession();
                objSession = ((ObjSession)Session["Cliente"]);
                if (Session["Cliente"] == null)
                {
                    string strLinkRegister = "";
                    if (Request.QueryString["id"] != null)
                        strLinkRegister = "?id=" + Request.QueryString["id"].ToString();
                    // Passing true ends the response, so nothing after the redirect runs for that
                    // request.
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + strLinkRegister), true);
                }
            }

        }


        #endregion

        #region METODOS
        /// <summary>
        /// getDataTransaction
        /// </summary>
        /// <param name="referencia">referencia</param>
        /// <returns>eRespPago</returns>
        [WebMethod]
        public static eRespPago GetDataTransaction(string referencia)
        {

            // As a static page method it has no page instance and reads the session through
            // HttpContext.Current. A missing "Cliente" entry throws "SessionFailed" before any
            // lookup is made.
            var objSession = new ObjSession();
            objSession = ((ObjSession)System.Web.HttpContext.Current.Session["Cliente"]);
            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            // Ownership check: the detail row for this reference in the session's gym must exist,
            // and its identification must equal the session user's. Otherwise it throws, so a
            // client cannot query or change another client's reference through this method.
            PEL_TransaccionDetalle propia = new PEL_TransaccionesBll().GetTransactionDetalleByReferencia(referencia, objSession.cdgimnasio);
            if (propia == null || propia.det_strIdentificacion != objSession.IdentificacionUsuario)
            {
                throw new Exception("La transacción no es del cliente de la sesión");
            }
            else
            {
                // The gateway is queried and stored records change only after the ownership check
                // passes.
                return processTransaction(referencia, objSession.cdgimnasio);
            }
        }

        /// <summary>
        /// processTransaction
        /// </summary>
        /// <param name="reference">reference</param>
        /// <param name="cdgimnasio">cdgimnasio</param>
        /// <returns>eRespPago</returns>
        private static eRespPago processTransaction(string reference, int cdgimnasio)
        {
            // A new gateway object is created for each call. getTransaction receives the
            // reference, the gym code and the flag true.
            IPaymentGateway pG = new PlaceToPay();


            var tICollect = pG.getTransaction(reference, cdgimnasio, true);

            // A null gateway answer and an answer without status each throw with their own
            // message, because processPayBySubscription switches on tI.status.status.
            if (tICollect != null)
            {

                if (tICollect.status != null)
                {
                    // The stored transaction is updated from the gateway answer before any further
                    // processing, so the later reads in processPayBySubscription see the new
                    // state, amounts and franchise.
                    if (updateTransaction(tICollect, cdgimnasio, reference, true, ""))
                    {
                        // renueve is passed as false. In getAnswerPetitionSubcription this makes
                        // the begin link come from the gym's own configured page.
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
        /// processPayBySubscription
        /// </summary>
        /// <param name="tI">tI</param>
        /// <param name="referenceSubscription">referenceSubscription</param>
        /// <param name="cdgimnasio">cdgimnasio</param>
        /// <param name="dateInit">dateInit</param>
        /// <param name="renueve">renueve</param>
        /// <returns>eRespPago</returns>
        private static eRespPago processPayBySubscription(TransactionInformationPlaceToPay tI, string referenceSubscription, int cdgimnasio, string dateInit, bool renueve)
        {
            IPaymentGateway pG = new PlaceToPay();
            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionesBll pELBll = new PEL_TransaccionesBll();



            // The header and detail are read again by reference. The header is marked used and
            // saved before the status is examined, so rejected, pending and failed answers also
            // mark it used. A failed save throws.
            tranDet = pELBll.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            tran = pELBll.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            tran.tran_bitUsada = true;

            if (pELBll.UpdateTransaccion(tran))
            {
            }
            else
            {
                throw new Exception("No se pudo actualizar subscripción");

            }


            gim_clientes cli = new gim_clientes();
            ClientesBll cliBll = new ClientesBll();


            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gymBll = new GimnasioBll();


            // The client is found by the detail's identification within the header's gym. The
            // answer builders read its names and mail.
            cli = cliBll.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            gimnasio = gymBll.GetGymById(tran.cdgimnasio);


            eRespPago objRespPago = new eRespPago();

            // Two-level decision. The outer switch looks at the request status and the inner
            // switch at the subscription status. Only APPROVED reaches the inner switch.
            switch (tI.status.status)
            {
                case "APPROVED":


                    // Under APPROVED, OK first saves the token and then builds the answer.
                    // REJECTED, PENDING and FAILED build the same answer without saving anything.
                    // Any other subscription status returns the empty eRespPago created above.
                    switch (tI.subscription.status.status)
                    {
                        case "OK":

                            string token = "";
                            string franquicia = "";

                            foreach (processorFieldsPlaceToPay item in tI.subscription.instrument)
                            {

                                if (item.keyword == "token")
                                {
                                    token = item.value;
                                }
                                if (item.keyword == "franchise")
                                {
                                    franquicia = item.value;
                                }
                            }

                            string errorCode = "";
                            string response = "";
                            string reason = "";
                            string message = "";
                            string creditCardId = "";

                            reason = tI.subscription.status.reason;
                            message = tI.subscription.status.message;


                            // saveAutomaticDebit either returns true or throws. When it throws,
                            // the exception propagates after the transaction has already been
                            // marked used.
                            if (saveAutomaticDebit(tI, referenceSubscription, cdgimnasio))
                            {
                            }
                            else
                            {
                                throw new Exception("Ocurrió un error al guardar token");
                            }



                            objRespPago = getAnswerPaySubcription(tI, tran, tranDet, cli, renueve);
                            break;
                        case "REJECTED":
                            ///Rechazada Subscripción
                            objRespPago = getAnswerPaySubcription(tI, tran, tranDet, cli, renueve);
                            break;
                        case "PENDING":
                            ///Pendiente Subscripcion
                            objRespPago = getAnswerPaySubcription(tI, tran, tranDet, cli, renueve);

                            break;

                        case "FAILED":
                            ///Subscripción fallida
                            objRespPago = getAnswerPaySubcription(tI, tran, tranDet, cli, renueve);

                            break;
                        default:

                            break;
                    }
                    break;
                // The raw request status string is passed along. That builder's cases use the
                // names OK, REJECTED, PENDING and FAILED, so for example "REJECTED" gets rejection
                // text, while an unlisted status only fills the shared fields.
                default:
                    ///En caso de que aumenten los estados de las compras y no se actualice 
                    //el código a tiempo.
                    objRespPago = getAnswerPetitionSubcription(tI.status.status, tran, tranDet, cli, renueve);
                    break;
            }





            return objRespPago;
        }





        /// <summary>
        /// updateTransaction
        /// </summary>
        /// <param name="tICollect">tICollect</param>
        /// <param name="cdgimnasio">cdgimnasio</param>
        /// <param name="reference">reference</param>
        /// <param name="automaticDebit">automaticDebit</param>
        /// <param name="token">token</param>
        /// <returns>boolean</returns>
        private static bool updateTransaction(TransactionInformationPlaceToPay tICollect, int cdgimnasio, string reference, bool automaticDebit = false, string token = "")
        {
            // Loads the header by reference and throws if none exists. When the gateway answer
            // carries a subscription, it copies the subscription's outcome onto the header. It
            // then saves the header and writes a payment log entry, and returns true or throws.
            dLogs dLogc = new dLogs();

            PEL_TransaccionesBll pELBll = new PEL_TransaccionesBll();
            PEL_Transaccion tran = new PEL_Transaccion();


            tran = pELBll.GetTransactionByReferencia(reference, cdgimnasio);
            if (tran != null)
            {
                // bits_replica is overwritten with the same fixed value on every call, whether or
                // not a subscription is present.
                tran.bits_replica = "111111111111111111111111111111";
                // Without a subscription, only bits_replica changes before the save.
                if (tICollect.subscription != null)
                {


                    string franquicia = "";
                    string UltimosCuatroDigitos = "";
                    // The instrument list is scanned for two keywords. If a keyword repeats, the
                    // last value wins. The value under "token" is what ends up in
                    // tran_strTokenUtilizado.
                    foreach (processorFieldsPlaceToPay item in tICollect.subscription.instrument)
                    {

                        if (item.keyword == "franchise")
                        {
                            franquicia = item.value;
                        }

                        if (item.keyword == "token")
                        {
                            UltimosCuatroDigitos = item.value;
                        }
                    }

                    string estado = "";
                    // Translates the subscription status into the stored Spanish state. An
                    // unlisted status leaves estado empty, and the header is then saved with an
                    // empty state.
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

                    }


                    // Convert.ToDateTime parses the gateway's date string using the current
                    // culture. A null string gives DateTime.MinValue, and unparsable text throws
                    // FormatException.
                    tran.tran_dtmFecha = Convert.ToDateTime(tICollect.subscription.status.date);
                    // The same reason value goes into both the authorization field and the reason
                    // code field.
                    tran.tran_strAutorizacion_CUS = tICollect.subscription.status.reason;
                    tran.tran_strCodigoFranquicia = franquicia;
                    tran.tran_strReasonCode = tICollect.subscription.status.reason;
                    tran.tran_strReasonText = tICollect.subscription.status.message;//MÁXIMO 255 CARACTERES
                    tran.tran_strEstado = estado;
                    // Payment method, payment type and empty bank and currency are fixed values
                    // here. The answer builders later show these empty values as they are.
                    tran.tran_strMedioPago = "TC";
                    tran.tran_strNombreBanco = "";
                    tran.tran_strTipoMoneda = "";
                    tran.tran_strTipoPago = "SUBSCRIPCIÓN";
                    tran.tran_strTokenUtilizado = UltimosCuatroDigitos;


                }
                // After a successful save a payment log row is inserted. Any affected-row count
                // other than one is only written to the error log, and the method still returns
                // true.
                if (pELBll.UpdateTransaccion(tran))
                {



                    LogPagosBll LogProvider = new LogPagosBll();
                    var rows = LogProvider.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio);
                    if (rows != 1)
                    {
                        // en caso de que no se pueda insertar el log de pagos, no interrumpo el flujo.
                        dLogc.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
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
        /// getAnswerPaySubcription
        /// </summary>
        /// <param name="tI">tI</param>
        /// <param name="Tran">Tran</param>
        /// <param name="TranDet">TranDet</param>
        /// <param name="cli">cli</param>
        /// <param name="renueve">renueve</param>
        /// <returns>eRespPago</returns>
        private static eRespPago getAnswerPaySubcription(TransactionInformationPlaceToPay tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            // Builds the customer-facing answer from the subscription status and the stored
            // header, detail, client and gym. Tran here is the header reloaded after
            // updateTransaction, so its state and franchise reflect the gateway answer.
            dLogs dLogc = new dLogs();

            eRespPago objRespPago = new eRespPago();
            Funciones funciones = new Funciones();

            GimnasioBll gymBll = new GimnasioBll();
            gim_gimnasio gimnasio = gymBll.GetGymById(TranDet.cdgimnasio);



            // Sets the title, the message and boton. boton is "1" for FAILED and REJECTED and "0"
            // for OK and PENDING. Any other status leaves these three unset.
            switch (tI.subscription.status.status)
            {
                case "FAILED":
                    objRespPago.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    objRespPago.MensajeNuevo = "Su pago ha sido fallido";
                    objRespPago.boton = "1";
                    break;
                case "OK":
                    objRespPago.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    objRespPago.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    objRespPago.boton = "0";
                    break;
                case "REJECTED":
                    objRespPago.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    objRespPago.MensajeNuevo = "Su inscripción ha sido rechazada";
                    objRespPago.boton = "1";
                    break;
                case "PENDING":
                    objRespPago.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    objRespPago.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    objRespPago.boton = "0";
                    // The long pending text is added only when the stored state is "PENDIENTE",
                    // which updateTransaction writes for a PENDING subscription. The text embeds
                    // the detail reference, the gym's phone and mail, and the transaction id.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string idTran = Tran.tran_intTransactionId.ToString();
                        objRespPago.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        objRespPago.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        objRespPago.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        objRespPago.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        objRespPago.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gimnasio.gim_telefono;
                        objRespPago.MensajePendiente += " o enviar un correo electronico a " + gimnasio.gim_mail + " y preguntar por el estado de la transacción: " + idTran;
                    }
                    break;
            }



            objRespPago.IdGym = gimnasio.cdgimnasio.ToString();
            objRespPago.Nit = gimnasio.gim_nit;
            objRespPago.RazonSocial = gimnasio.gim_razon_social;
            // Amounts use "N0" formatting with the currency prefix, which updateTransaction set to
            // empty. For example, with det_dcmValor_CI 119000 and det_dcmValor_SI 100000, Valor is
            // " $ 119,000" and Iva is " $ 19,000". The group separator depends on the culture.
            objRespPago.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");
            objRespPago.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            objRespPago.Fecha = Tran.tran_dtmFecha.ToString();
            // Maps the stored franchise code to a display name. An unknown code is shown as
            // stored, and null stays null.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    objRespPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    objRespPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    objRespPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    objRespPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    objRespPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    objRespPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    objRespPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    objRespPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    objRespPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    objRespPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    objRespPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    objRespPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    objRespPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    objRespPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    objRespPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    objRespPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    objRespPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    objRespPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            objRespPago.Banco = Tran.tran_strNombreBanco;
            objRespPago.Descripcion = TranDet.det_strTipoCompra;
            objRespPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            objRespPago.Recibo = Tran.tran_intTransactionId.ToString();
            objRespPago.Referencia = Tran.tran_strReferencia;
            // The client IP is taken from REMOTE_ADDR of the current request.
            objRespPago.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            //El mensaje se espera maximo de 255 caracteres
            objRespPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            objRespPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            objRespPago.Correo = cli.cli_mail;
            objRespPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gimnasio.gim_telefono + " o vía email: " + gimnasio.gim_mail;

            objRespPago.MedioPago = Tran.tran_strMedioPago;
            objRespPago.Plan = TranDet.det_strNombrePlan;
            objRespPago.Sucursal = TranDet.det_strNombreSucursal;
            // If the branch is in pre-opening, a fixed text replaces the start date. Otherwise the
            // date uses the culture's long date pattern ("D"). det_intIdSucursal is converted with
            // Convert.ToInt32 before the check.
            if (funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
                objRespPago.FechaInicio = "La fecha de apertura del GYM";
            else
                objRespPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");

            objRespPago.PageRedirectBegin = (HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gimnasio.cdgimnasio);
            objRespPago.PageRedirectRegister = (HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gimnasio.cdgimnasio);


            return objRespPago;
        }




        /// <summary>
        /// saveAutomaticDebit
        /// </summary>
        /// <param name="tI">tI</param>
        /// <param name="reference">reference</param>
        /// <param name="cdgimnasio">cdgimnasio</param>
        /// <returns>boolean</returns>
        private static bool saveAutomaticDebit(TransactionInformationPlaceToPay tI, string reference, int cdgimnasio)
        {
            // Finds the detail row only to get the client's identification for the token. A
            // missing detail or a failed token insert both throw, so callers see either true or an
            // exception.
            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pELBll = new PEL_TransaccionesBll();



            tranDet = pELBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            if (tranDet != null)
            {

                if (saveToken(tI.subscription, cdgimnasio, tranDet.det_strIdentificacion))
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
        /// Stores the card token from a subscription whose status is OK and writes a movement log
        /// entry. It returns false only when the token insert fails, and throws for any other
        /// status.
        /// </summary>
        private static bool saveToken(subscriptionAnswerPlaceToPay subscription, int cdgimnasio, string identificacion)
        {
            if (subscription.status.status == "OK")
            {
                string last4Digits = "";
                string validUntil = "";
                string token = "";
                string franchiseName = "";
                // installments starts at "0", and a null or empty gateway value also becomes "0".
                // Text that is not a number makes the Convert.ToInt32 below throw.
                string installments = "0";


                #region Guardar Token

                PEL_Tokens provededorToken = new PEL_Tokens();
                PEL_TokenBll tokenProvider = new PEL_TokenBll();

                // The keywords read here are token, lastDigits, validUntil, franchiseName and
                // installments. "franchiseName" is a different keyword from the "franchise" read
                // in updateTransaction.
                foreach (processorFieldsPlaceToPay item in subscription.instrument)
                {

                    if (item.keyword == "token")
                    {
                        token = item.value;
                    }
                    if (item.keyword == "lastDigits")
                    {
                        last4Digits = item.value;
                    }
                    if (item.keyword == "validUntil")
                    {
                        validUntil = item.value;
                    }
                    if (item.keyword == "franchiseName")
                    {
                        franchiseName = item.value;
                    }
                    if (item.keyword == "installments")
                    {
                        installments = (item.value == null) ? "0" : (item.value.ToString() == "") ? "0" : item.value.ToString();
                    }


                }






                provededorToken.cdgimnasio = cdgimnasio;
                provededorToken.tk_Franquicia = franchiseName;
                provededorToken.tk_Identificacion = identificacion;
                provededorToken.tk_NombreBanco = "";
                provededorToken.tk_NumeroCuotas = Convert.ToInt32(installments);
                provededorToken.tk_TokenId = token;
                provededorToken.tk_UltimosCuatro = last4Digits;
                // Each stored token is created active, with an empty bank name.
                provededorToken.tk_Activa = true;

                if (tokenProvider.InsertToken(provededorToken))
                {


                    // Runs only after a successful token insert. The description ends with the
                    // last digits, for example "Tokenizar Tarjeta ****1234". The result of the log
                    // insert does not affect the return value.
                    LogMovimientoDebitoAutomatico LogProvidermodel = new LogMovimientoDebitoAutomatico();
                    LogMovimientoDebitoAutomaticoBll LogProvider = new LogMovimientoDebitoAutomaticoBll();

                    LogProvidermodel.cdgimnasio = cdgimnasio;
                    LogProvidermodel.IdentificacionCliente = identificacion;
                    LogProvidermodel.FechaCreacion = DateTime.Now;
                    LogProvidermodel.UsuarioCreacion = identificacion;
                    LogProvidermodel.Descripcion = "Tokenizar Tarjeta ****" + last4Digits;


                    LogProvider.Insert(LogProvidermodel);


                }
                else
                {
                    // saveAutomaticDebit turns this false into an exception.
                    return false;
                }



                #endregion


                return true;

            }
            else
            {

                // The message combines the status and the gateway message, for example "Error,
                // REJECTED--" followed by the message.
                throw new Exception("Error, " + subscription.status.status + "--" + subscription.status.message);
            }

        }



        /// <summary>
        /// getAnswerPetitionSubcription
        /// </summary>
        /// <param name="tI">tI</param>
        /// <param name="Tran">Tran</param>
        /// <param name="TranDet">TranDet</param>
        /// <param name="cli">cli</param>
        /// <param name="renueve">renueve</param>
        /// <returns>eRespPago</returns>
        private static eRespPago getAnswerPetitionSubcription(string tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli, bool renueve)
        {
            // Produces the same fields as getAnswerPaySubcription. The differences are that it
            // switches on the passed request status string instead of the subscription status, and
            // that it chooses its links from renueve.
            dLogs dLogc = new dLogs();

            eRespPago objRespPago = new eRespPago();
            Funciones funciones = new Funciones();

            GimnasioBll gymBll = new GimnasioBll();
            gim_gimnasio gimnasio = gymBll.GetGymById(TranDet.cdgimnasio);



            // The case names match the subscription vocabulary. A request status such as
            // "APPROVED" cannot reach here, and any unlisted value leaves the title, message and
            // boton unset.
            switch (tI)
            {
                case "FAILED":
                    objRespPago.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    objRespPago.MensajeNuevo = "Su pago ha sido fallido";
                    objRespPago.boton = "1";
                    break;
                case "OK":
                    objRespPago.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    objRespPago.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    objRespPago.boton = "0";
                    break;
                case "REJECTED":
                    objRespPago.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    objRespPago.MensajeNuevo = "Su inscripción ha sido rechazada";
                    objRespPago.boton = "1";
                    break;
                case "PENDING":
                    objRespPago.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    objRespPago.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    objRespPago.boton = "0";
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string idTran = Tran.tran_intTransactionId.ToString();
                        objRespPago.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        objRespPago.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        objRespPago.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        objRespPago.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        objRespPago.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gimnasio.gim_telefono;
                        objRespPago.MensajePendiente += " o enviar un correo electronico a " + gimnasio.gim_mail + " y preguntar por el estado de la transacción: " + idTran;
                    }
                    break;
            }



            objRespPago.IdGym = gimnasio.cdgimnasio.ToString();
            objRespPago.Nit = gimnasio.gim_nit;
            objRespPago.RazonSocial = gimnasio.gim_razon_social;
            objRespPago.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");
            objRespPago.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            objRespPago.Fecha = Tran.tran_dtmFecha.ToString();
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    objRespPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    objRespPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    objRespPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    objRespPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    objRespPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    objRespPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    objRespPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    objRespPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    objRespPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    objRespPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    objRespPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    objRespPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    objRespPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    objRespPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    objRespPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    objRespPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    objRespPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    objRespPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }
            objRespPago.Banco = Tran.tran_strNombreBanco;
            objRespPago.Descripcion = TranDet.det_strTipoCompra;
            objRespPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            objRespPago.Recibo = Tran.tran_intTransactionId.ToString();
            objRespPago.Referencia = Tran.tran_strReferencia;
            objRespPago.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            //El mensaje se espera maximo de 255 caracteres
            objRespPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            objRespPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            objRespPago.Correo = cli.cli_mail;
            objRespPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gimnasio.gim_telefono + " o vía email: " + gimnasio.gim_mail;

            objRespPago.MedioPago = Tran.tran_strMedioPago;
            objRespPago.Plan = TranDet.det_strNombrePlan;
            objRespPago.Sucursal = TranDet.det_strNombreSucursal;
            if (funciones.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
                objRespPago.FechaInicio = "La fecha de apertura del GYM";
            else
                objRespPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");

            // With renueve true, the begin link goes to principal.aspx with the gym id. With
            // false, it is the gym's gim_PaginaRedirectInicio as stored. In both cases the
            // register link is the host plus the application path plus gim_urlRegistro, with null
            // treated as empty.
            if (renueve)
            {
                objRespPago.PageRedirectBegin = (HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + gimnasio.cdgimnasio);
                objRespPago.PageRedirectRegister = (HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + ((gimnasio.gim_urlRegistro == null) ? "" : gimnasio.gim_urlRegistro));
            }
            else
            {
                objRespPago.PageRedirectBegin = gimnasio.gim_PaginaRedirectInicio;
                objRespPago.PageRedirectRegister = (HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + ((gimnasio.gim_urlRegistro == null) ? "" : gimnasio.gim_urlRegistro));


            }




            return objRespPago;
        }
        #endregion
    }
}
