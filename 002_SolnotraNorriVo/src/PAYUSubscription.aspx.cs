/*
 * Runs a card subscription sign-up through a payment gateway. The page does nothing on load, and
 * all work is reached through the static web methods near the end. processSubscriptionPAYU drives
 * the chain processSubscription, validateData, collect, proccessPay and
 * processPayBeforeTokenizePay. That chain charges a first payment under a freshly built collect
 * reference and records it as a new transaction; on approval it issues the invoice, activates the
 * client, applies promotional or referral codes and emails the result. The card is tokenized, and
 * the original subscription transaction updated with the token and card details, only when that
 * first charge step returns true. Each step reloads its transaction rows by reference and gym id
 * through new business-layer objects rather than receiving them from the caller, and the ASP.NET
 * session ties the calls together through the ReferenciaPAYU reference check and a retry flag.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU;
using Solnotra.NorriVo.AppCode;
using Errores;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;


public partial class PaymentGateway_PAYU_PAYUSubscription : System.Web.UI.Page
{

    #region Page Load
    /// <summary>
    /// No work happens on load; the page's behaviour lives entirely in the static web methods
    /// further down.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Builds the client data returned by loadDataClient. It finds the transaction detail for the
    /// reference, then the client by the identification stored on that detail, and throws if either
    /// lookup returns null. Besides the display name and identification it fills a per-call session
    /// hash, the raw session id and an HTML snippet that embeds that hash in several resource URLs.
    /// </summary>
    private static eCliente loadECliente(string reference, int cdgimnasio)
    {
        try
        {
            eCliente x = new eCliente();
            NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            transaccionDet = transBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transaccionDet != null)
            {
                NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();
                ClientesBll cliBll = new ClientesBll();
                cliente = cliBll.GetClienteByIdentificacionYGym(transaccionDet.det_strIdentificacion, cdgimnasio);
                if (cliente != null)
                {
                    NorriVo.Core.DAL.tblConfiguracion configuracion = new NorriVo.Core.DAL.tblConfiguracion();
                    ConfiguracionBll confiBll = new ConfiguracionBll();
                    bool validalaIdentificacionString = false;
                    bool esNumerico = false;
                    Solnotra.NorriVo.AppCode.Funciones func = new Funciones();

                    // When the gym's configuration allows string identifications, the client's
                    // string id is used unless it is numeric; otherwise the numeric cli_identifi
                    // is used directly.
                    validalaIdentificacionString = confiBll.ValidarIdentificacionString(cdgimnasio);
                    if (validalaIdentificacionString == true)
                    {
                        // A null or "0" string id is replaced by "1" before the check, so it
                        // counts as numeric and the numeric cli_identifi is returned. By contrast,
                        // a string id such as "AB123" is not numeric and is returned itself as the
                        // identification.
                        esNumerico = func.IsNumeric3(cliente.cli_identifiString == null || cliente.cli_identifiString == "0" ? "1" : cliente.cli_identifiString);
                        x.cli_identifi = esNumerico == true ? cliente.cli_identifi : cliente.cli_identifiString;
                    }
                    else
                    {
                        x.cli_identifi = cliente.cli_identifi;
                    }

                    CryptoMD5 md5 = new CryptoMD5();
                    // Null surnames become empty strings but both separating spaces stay, so a
                    // client with no surnames gets a name ending in two spaces.
                    x.cli_nombres = cliente.cli_nombres + " " + (cliente.cli_primer_apellido == null ? "" : cliente.cli_primer_apellido) + " " + (cliente.cli_segundo_apellido == null ? "" : cliente.cli_segundo_apellido);
                    // The hash mixes the session id with the current time of day, so two calls in
                    // the same session give different values; cokie keeps the unhashed session id.
                    x.sessionID = md5.GetMD5(HttpContext.Current.Session.SessionID.ToString() + DateTime.Now.TimeOfDay.ToString());
                    x.cokie = HttpContext.Current.Session.SessionID.ToString();
                    // The same hash, followed by a fixed suffix, is appended to each resource
                    // address in the snippet, which the client page can insert as it is.
                    x.scriptSecurity = "<p style=\"background: url(https://maf.pagosonline.net/ws/fp?id=" + x.sessionID + "80200)\"></p><img src = \"https://maf.pagosonline.net/ws/fp/clear.png?id=" + x.sessionID + "80200\" ><script src = \"https://maf.pagosonline.net/ws/fp/check.js?id=" + x.sessionID + "80200\" ></script><object type = \"application/x-shockwave-flash\" data = \"https://maf.pagosonline.net/ws/fp/fp.swf?id=" + x.sessionID + "80200\" width = \"1\" height = \"1\" id = \"thm_fp\" ><param name = \"movie\" value = \"https://maf.pagosonline.net/ws/fp/fp.swf?id=" + x.sessionID + "80200\" /></object>";


                }
                else
                {
                    throw new Exception("No se encontro el cliente");
                }
            }
            else
            {
                throw new Exception("No se encontro transacción");
            }

            return x;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Sends the card data to the gateway's tokenize call and hands the answer to
    /// processAnswerTokenize. Gateway exceptions pass through unchanged, so processSubscription can
    /// inspect their message.
    /// </summary>
    private static bool tokenizeCard(dataTokenize tk)
    {
        try
        {
            IPaymentGateway paymentGateway = new PAYU();
            AnswerTokenize answerTokenize = paymentGateway.tokenize(tk);
            return processAnswerTokenize(answerTokenize, tk);
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Returns true only when updateTransaction succeeds. A false result is turned into an
    /// exception, and updateTransaction itself returns true or throws, so callers never receive
    /// false from here.
    /// </summary>
    private static bool processAnswerTokenize(AnswerTokenize answerTokenize, dataTokenize tk)
    {
        try
        {
            if (updateTransaction(answerTokenize, tk))
            {
                return true;
            }
            else
            {
                throw new Exception("Ocurrio un problema al actualizar la transacción");
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Writes the tokenize outcome onto the original subscription transaction, which is loaded by
    /// tk.reference and the gym id.
    /// </summary>
    private static bool updateTransaction(AnswerTokenize answerTokenize, dataTokenize tk)
    {
        try
        {
            dLogs log = new dLogs();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            NorriVo.Core.DAL.PEL_Transaccion trans = new NorriVo.Core.DAL.PEL_Transaccion();

            trans = transBll.Get(tk.reference, tk.cdgimnasio);
            string code = "";


            string reasonText = "";
            string lastDigits = "";

            // SUCCESS with a token sets APROBADA and keeps the token id and the last four
            // characters of the masked number. SUCCESS without a token leaves the stored state as
            // it was and the token empty. ERROR keeps the gateway's error text as the reason, and
            // any other code is stored as FALLIDA with that same word as the reason.
            switch (answerTokenize.code)
            {
                case "SUCCESS":
                    if (answerTokenize.creditCardToken != null)
                    {
                        trans.tran_strEstado = "APROBADA";
                        code = answerTokenize.creditCardToken.creditCardTokenId;
                        reasonText = "";
                        // Takes the last four characters of the masked number; for example, a
                        // masked number ending in "1111" gives "1111".
                        lastDigits = answerTokenize.creditCardToken.maskedNumber.ToString().Substring(answerTokenize.creditCardToken.maskedNumber.ToString().Length - 4, 4);
                    }

                    break;
                case "ERROR":
                    trans.tran_strEstado = "FALLIDA";
                    reasonText = answerTokenize.error;
                    break;
                default:
                    trans.tran_strEstado = "FALLIDA";
                    reasonText = "FALLIDA";
                    break;
            }

            // These fields are written whatever the outcome, so a failed tokenize still sets the
            // token to an empty string, the payment type to SUBSCRIPCIÓN and the date to now.
            trans.tran_strTokenUtilizado = code;
            trans.tran_strMedioPago = "TC";
            trans.tran_strNombreBanco = "";
            trans.tran_strTipoMoneda = "";
            trans.tran_strTipoPago = "SUBSCRIPCIÓN";
            trans.tran_dtmFecha = DateTime.Now;
            trans.tran_strAutorizacion_CUS = "00";
            trans.tran_strCodigoFranquicia = tk.paymentMethod;
            trans.tran_strReasonCode = "";
            trans.tran_strReasonText = reasonText;
            trans.Quote = Convert.ToInt32(tk.quote);
            trans.MonthExpirate = tk.monthExpirate;
            trans.YearExpirate = tk.yearExpirate;
            trans.LastDigits = lastDigits;
            trans.sessionID = tk.sessionID;
            trans.cokie = tk.cokie;
            // A failed transaction update throws. A failed payment-log insert is only written to
            // the error log, and the method still returns true.
            if (transBll.updateTransaction(trans))
            {
                NorriVo.Core.BLL.LogPagosBll logBll = new NorriVo.Core.BLL.LogPagosBll();
                if (logBll.InsertLogPago(trans.tran_strReferencia, trans.cdgimnasio, null, null, null) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + trans.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                throw new Exception("Ocurrió un error al actualizar la transaccion");
            }

        }
        catch (Exception)
        {
            throw;
        }

    }

    /// <summary>
    /// Orchestrates one subscription attempt: load the detail, let continueTransaction act on the
    /// client, validate and normalize the card data, charge the first payment, and tokenize only if
    /// that charge step returned true. It returns false when the charge is not accepted and throws
    /// on any failure.
    /// </summary>
    private static bool processSubscription(dataTokenize tk)
    {
        try
        {
            NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();

            transaccionDet = transBll.GetTransactionDetalleByReferencia(tk.reference, tk.cdgimnasio);

            Solnotra.NorriVo.AppCode.Funciones func = new Funciones();
            func.continueTransaction(transaccionDet.det_strIdentificacion, transaccionDet.cdgimnasio);

            // validateData returns the same object with padded expiry fields and the detected
            // payment method filled in, and collect and tokenizeCard then use those values.
            tk = validateData(tk);

            if (collect(tk))
            {
                bool tokenized;
                try
                {
                    tokenized = tokenizeCard(tk);
                }
                catch (Exception ex)
                {
                    // An SSL/TLS failure while tokenizing is rethrown under a new message, with
                    // the original kept as the inner exception. Because the new message lacks the
                    // SSL/TLS text, the retry in processSubscriptionPAYU does not react to it.
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        throw new Exception("Ocurrió un problema al tokenizar la trajeta", ex);
                    }
                    throw;
                }
                if (tokenized)
                {
                    return true;
                }
                else
                {
                    throw new Exception("Ocurrió un problema al tokenizar la trajeta");
                }
            }
            // Reached when collect returns false, meaning the first charge was rejected, failed,
            // not approved overall, or had an unrecognized status; in that case the card is not
            // tokenized.
            return false;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Charges the first payment before any token exists. It builds a new collect reference, saves
    /// it on the subscription transaction in ReferenceCollcet, and asks the gateway to collect
    /// under it. It then reads the renewal flag and start date from the query string and passes
    /// everything to proccessPay.
    /// </summary>
    private static bool collect(dataTokenize tk)
    {
        try
        {
            IPaymentGateway paymentGateway = new PAYU();

            NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            transaccionDet = transBll.GetTransactionDetalleByReferencia(tk.reference, tk.cdgimnasio);

            // The collect reference is a 12-digit timestamp down to the second, followed by the
            // gym id and the client's identification. For example, gym 15 and identification 12345
            // give twelve timestamp digits followed by "1512345", so two attempts by the same
            // client within one second produce the same value.
            string referenceCollect = (DateTime.Now.ToString("yyMMddHHmmss") + tk.cdgimnasio + transaccionDet.det_strIdentificacion).ToString();

            NorriVo.Core.DAL.PEL_Transaccion transaccion = new NorriVo.Core.DAL.PEL_Transaccion();
            transaccion = transBll.GetTransactionByReferencia(tk.reference, tk.cdgimnasio);
            transaccion.ReferenceCollcet = referenceCollect;

             // The collect reference is stored on the subscription transaction before the gateway
             // is called.
             transBll.updateTransaction(transaccion);

            TransactionInformationPlaceToPay tICollect = new TransactionInformationPlaceToPay();
            tICollect = paymentGateway.collectPayBeforeTokenize(tk, tk.cdgimnasio, referenceCollect);
            Boolean renueve = false;
            string dateInit = "";
            // rn is optional: a missing or non-boolean value leaves renueve false, which selects
            // the first-subscription payment data instead of the renewal data.
            try
            {
                renueve = Convert.ToBoolean(HttpContext.Current.Request.QueryString["rn"].ToString());
            }
            catch
            {
            }

            // Unlike rn, initDate is read without a fallback, so an absent value makes collect
            // throw.
            dateInit = HttpContext.Current.Request.QueryString["initDate"].ToString();

            // Passes the last four digits of the raw card number on to proccessPay, where they go
            // into the description of an approved charge.
            return proccessPay(tICollect, renueve, dateInit, referenceCollect, tk.reference, tk.cdgimnasio, tk.numberCard.Substring(tk.numberCard.Length - 4, 4), tk);

        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Looks up the card's franchise code for the gym's gateway, which is identified through
    /// getPaymenGatewayCodeByGym.
    /// </summary>
    private static string getFranquise(string numberCard, int cdgimnasio)
    {
        try
        {
            Solnotra.NorriVo.AppCode.Funciones fun = new Funciones();
            int paymentGatewayID = fun.getPaymenGatewayCodeByGym(cdgimnasio).PaymentGatewayID;
            FranchiseBll franBll = new FranchiseBll();

            return franBll.getFranquiseByCardNumberPAYU(numberCard, paymentGatewayID);
        }
        catch (Exception)
        {
            throw;
        }

    }


    /// <summary>
    /// Records the first charge according to the status of the first payment entry, then lets
    /// processPayBeforeTokenizePay decide the result. Each of the four known statuses saves a new
    /// transaction under the collect reference, with payment data from PagoRegistroShop. The
    /// non-approved statuses also copy the state, reason and franchise onto the subscription
    /// transaction.
    /// </summary>
    private static bool proccessPay(TransactionInformationPlaceToPay tICollect, bool renueve, string dateInit, string referenceCollect, string referenceSubscription, int cdgimnasio, string ultimos4, dataTokenize tk)
    {
        try
        {
            NorriVo.Core.DAL.PaymentGateway paymentGateway = new NorriVo.Core.DAL.PaymentGateway();
            PaymentGatewayBll paymentgatewayBll = new PaymentGatewayBll();
            paymentGateway = paymentgatewayBll.getPaymenGatewayByGym(cdgimnasio);

            NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            NorriVo.Core.DAL.PEL_Transaccion transaccion = new NorriVo.Core.DAL.PEL_Transaccion();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            transaccionDet = transBll.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            transaccion = transBll.GetTransactionByReferencia(referenceSubscription, cdgimnasio);

            string estado = "";


            DatosPago dp;
            PagoRegistroShop pgs;

            string franquise = "";
            franquise = getFranquise(tk.numberCard, tk.cdgimnasio);

            // Only payment[0] is read. An unrecognized status saves nothing but still reaches
            // processPayBeforeTokenizePay below.
            switch (tICollect.payment[0].status.status)
            {
                case "APPROVED":
                    estado = "APROBADA";
                    dp = new DatosPago();
                    pgs = new PagoRegistroShop();
                    // The renewal variant of the payment data is used only for an approved charge
                    // with rn true; the other statuses use the first-subscription variant.
                    if (!renueve)
                    {
                        dp = pgs.getDatosPagoBySubscription(transaccion, transaccionDet, dateInit, referenceCollect);
                    }
                    else
                    {
                        dp = pgs.getDatosPagoBySubscriptionRenovacion(transaccion, transaccionDet, dateInit, referenceCollect);
                    }
                    eSessionPay tiSessionPay = new eSessionPay();
                    tiSessionPay.requestID_String = tICollect.requestId_String;

                    string nameBank = tICollect.payment[0].issuerName;
                    string reasonCode = tICollect.payment[0].status.reason;
                    string reasonText = tICollect.payment[0].status.message;
                    string divisa = tICollect.payment[0].amount.from.currency;
                    // The payment form comes from the franchise and the gym's gateway, falling
                    // back to "TC". Only approved charges record the bank, currency and this
                    // method.
                    string method = getMethodByFranquiseAndPaymentGateway(franquise, paymentGateway.PaymentGatewayID);
                    dp.authorizationCUS = tICollect.payment[0].authorization;
                    // The token text includes the last four digits only for approved charges; the
                    // other statuses store the masked prefix alone.
                    if (saveTransactionApproved(tiSessionPay, dp, estado, "approved- Primer pago con tarjeta:*********" + ultimos4, franquise, nameBank, reasonCode, reasonText, divisa, method, tk.sessionID, tk.cokie))
                    {
                    }
                    break;
                case "REJECTED":
                    reasonCode = tICollect.payment[0].status.reason;
                    reasonText = tICollect.payment[0].status.message;
                    estado = "RECHAZADA";
                    dp = new DatosPago();
                    pgs = new PagoRegistroShop();

                    dp = pgs.getDatosPagoBySubscription(transaccion, transaccionDet, dateInit, referenceCollect);
                    tiSessionPay = new eSessionPay();
                    tiSessionPay.requestID_String = tICollect.requestId_String;
                    saveTransactionApproved(tiSessionPay, dp, estado, "rejected - Primer pago con tarjeta:*********", franquise, "", reasonCode, reasonText, "", "", tk.sessionID, tk.cokie);
                    // The subscription transaction takes on the charge's state here. In the
                    // approved case its state is instead set later by updateTransaction after
                    // tokenizing.
                    updateTransactionSubscription(referenceSubscription, cdgimnasio, estado, reasonCode, reasonText, franquise);
                    break;
                case "PENDING":
                    reasonCode = tICollect.payment[0].status.reason;
                    reasonText = tICollect.payment[0].status.message;
                    estado = "PENDIENTE";
                    dp = new DatosPago();
                    pgs = new PagoRegistroShop();

                    dp = pgs.getDatosPagoBySubscription(transaccion, transaccionDet, dateInit, referenceCollect);
                    tiSessionPay = new eSessionPay();
                    tiSessionPay.requestID_String = tICollect.requestId_String;
                    saveTransactionApproved(tiSessionPay, dp, estado, "pending- Primer pago con tarjeta:*********", franquise, "", reasonCode, reasonText, "", "", tk.sessionID, tk.cokie);
                    updateTransactionSubscription(referenceSubscription, cdgimnasio, estado, reasonCode, reasonText, franquise);
                    break;
                case "FAILED":
                    reasonCode = tICollect.payment[0].status.reason;
                    reasonText = tICollect.payment[0].status.message;
                    estado = "FALLIDA";
                    dp = new DatosPago();
                    pgs = new PagoRegistroShop();

                    dp = pgs.getDatosPagoBySubscription(transaccion, transaccionDet, dateInit, referenceCollect);
                    tiSessionPay = new eSessionPay();
                    tiSessionPay.requestID_String = tICollect.requestId_String;
                    saveTransactionApproved(tiSessionPay, dp, estado, "failed-Primer pago con tarjeta:*********", franquise, "", reasonCode, reasonText, "", "", tk.sessionID, tk.cokie);
                    updateTransactionSubscription(referenceSubscription, cdgimnasio, estado, reasonCode, reasonText, franquise);
                    break;
            }

            bool response = false;

            // The return value comes only from this call; the switch above records data but does
            // not decide the outcome.
            response = processPayBeforeTokenizePay(tICollect, referenceCollect, cdgimnasio, dateInit, renueve);

            return response;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Overwrites the state, reason code, reason text and franchise on the subscription transaction
    /// identified by reference and gym.
    /// </summary>
    private static void updateTransactionSubscription(string referenceSubscription, int cdgimnasio, string stateCollect, string reasonCode, string reasonText, string frCollect)
    {
        try
        {
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            NorriVo.Core.DAL.PEL_Transaccion transaccion = new NorriVo.Core.DAL.PEL_Transaccion();
            transaccion = transBll.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            transaccion.tran_strEstado = stateCollect;
            transaccion.tran_strReasonCode = reasonCode;
            transaccion.tran_strReasonText = reasonText;
            transaccion.tran_strCodigoFranquicia = frCollect;

            transBll.updateTransaction(transaccion);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Acts on the collect transaction, looked up by the collect reference, and decides the result.
    /// The payment status is inspected only when the overall request status is APPROVED. An
    /// approved payment issues the invoice and activates the client, and a pending one returns true
    /// without further work. A rejected or failed payment marks the transaction used, emails the
    /// client and logs; those outcomes, like any other status, return false.
    /// </summary>
    private static bool processPayBeforeTokenizePay(TransactionInformationPlaceToPay tICollect, string reference, int cdgimnasio, string dateInit, bool renueve)
    {
        try
        {
            dLogs log = new dLogs();
            string reasonText = "";

            NorriVo.Core.DAL.PEL_Transaccion transaccion = new NorriVo.Core.DAL.PEL_Transaccion();
            NorriVo.Core.DAL.PEL_TransaccionDetalle tranDetail = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            transaccion = transBll.GetTransactionByReferencia(reference, cdgimnasio);
            tranDetail = transBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            bool response = false;
            EnvioMail enviocorreo = new EnvioMail();

            NorriVo.Core.DAL.gim_clientes client = new NorriVo.Core.DAL.gim_clientes();
            ClientesBll cliBll = new ClientesBll();

            NorriVo.Core.DAL.gim_gimnasio gym = new NorriVo.Core.DAL.gim_gimnasio();
            GimnasioBll gymBll = new GimnasioBll();

            // The client and gym are loaded up front because the branches that do work need them
            // for the client update or the emails.
            client = cliBll.GetClienteByIdentificacionYGym(tranDetail.det_strIdentificacion, transaccion.cdgimnasio);
            gym = gymBll.GetGymById(transaccion.cdgimnasio);

            NorriVo.Core.BLL.LogPagosBll logBll = new NorriVo.Core.BLL.LogPagosBll();
            switch (tICollect.status.status)
            {
                case "APPROVED":
                    switch (tICollect.payment[0].status.status)
                    {
                        case "APPROVED":
                            reasonText = "APROBADA";
                            if (generateInvoice(reference, cdgimnasio))
                            {
                                // The client is activated only after the invoice has been stored;
                                // a failed client update throws even though the invoice already
                                // exists.
                                client.cli_estado = true;
                                cliBll = new ClientesBll();
                                if (!cliBll.UpdateCliente(client))
                                {
                                    throw new Exception("No se pudo actualizar el cliente");
                                }


                                NorriVo.Core.DAL.gim_detalle_factura df = new NorriVo.Core.DAL.gim_detalle_factura();
                                NorriVo.Core.BLL.DetalleFacturaBll dfBLL = new NorriVo.Core.BLL.DetalleFacturaBll();
                                // The invoice number is found through the transaction reference
                                // and is passed both to the payment log and to the
                                // promotional-code record.
                                df = dfBLL.GetNumeroFactbyComprobante(transaccion.tran_strReferencia);

                                if (logBll.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio, transaccion.tran_strEstado, transaccion.tran_strReasonText, df.det_factura) != 1)
                                {
                                    log.EscribirError("No se guardó el log de pago para la transacción" + transaccion.tran_strReferencia.ToString());
                                }

                   

                                // Promotional codes are processed after invoicing because their
                                // record stores the invoice number.
                                managmentPromotionalCodes(tranDetail, df.det_factura);
                               
                                response = true;
                            }
                            else
                            {
                                throw new Exception("Error al generar la factura");
                            }
                            break;
                        case "REJECTED":
                            reasonText = "RECHAZADA";
                            // The rejected transaction is marked used, as insertarFactura does for
                            // invoiced ones, and the client is then sent a declined-payment email.
                            transaccion.tran_strEstado = "RECHAZADA";
                            transaccion.tran_bitUsada = true;
                            transBll.UpdateTransaccion(transaccion);
                            enviocorreo.Enviar_Correo_Desde_Gimnasio(gym.cdgimnasio, client.cli_mail,
                             gym.gim_nombre_gimnasio + " - Pago Rechazado ",
                           enviocorreo.Cuerpo_Correo_Pago_Declinado(client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido,
                        client.cli_mail, gym.cdgimnasio));


                            if (logBll.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio, transaccion.tran_strEstado, transaccion.tran_strReasonText, null) != 1)
                            {
                                log.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                            }
                            break;

                        // A pending payment counts as success for the caller, so
                        // processSubscription still tokenizes the card.
                        case "PENDING":
                            response = true;
                            break;
                        case "FAILED":
                            // Same handling as REJECTED but stored as FALLIDA and with the
                            // failed-payment email body.
                            transaccion.tran_strEstado = "FALLIDA";
                            transaccion.tran_bitUsada = true;
                            transBll.UpdateTransaccion(transaccion);
                            enviocorreo.Enviar_Correo_Desde_Gimnasio(gym.cdgimnasio, client.cli_mail,
                             gym.gim_nombre_gimnasio + " - Pago Fallido ",
                           enviocorreo.Cuerpo_Correo_Pago_Fallido(client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido,
                        client.cli_mail, gym.cdgimnasio));


                            if (logBll.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio, transaccion.tran_strEstado, transaccion.tran_strReasonText, null) != 1)
                            {
                                log.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                            }
                            break;
                    }
                    break;
                // Any overall status other than APPROVED returns false without changing stored
                // data.
                default:
                    break;
            }

            return response;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Records which promotional code the client used on this invoice. An agreement code takes
    /// precedence over a referral code, with ids 1 and 2 respectively. A referral code also
    /// triggers the referral campaign and a status update of the referral.
    /// </summary>
    private static void managmentPromotionalCodes(NorriVo.Core.DAL.PEL_TransaccionDetalle tranDet, int numFac)
    {
        try
        {
            int codePromotionID = 0;
            string codePromotional = "";
            bool existe = false;

            if (tranDet.det_strCodigoConvenio != null && tranDet.det_strCodigoConvenio.Trim() != "")
            {
                codePromotionID = 1;
                codePromotional = tranDet.det_strCodigoConvenio;
                existe = true;
            }
            else if (tranDet.det_strCodigoReferido != null && tranDet.det_strCodigoReferido.Trim() != "")
            {
                codePromotionID = 2;
                codePromotional = tranDet.det_strCodigoReferido;
                existe = true;
                // The campaign is processed before UpdateEstado, so procesarCampañaReferidos sees
                // the referral's status as stored before this purchase.
                procesarCampañaReferidos(tranDet.det_strCodigoReferido.Trim(), tranDet.cdgimnasio);
                ReferidoBll refBll = new ReferidoBll();
                refBll.UpdateEstado(tranDet.det_strCodigoReferido.Trim());
            }

            // When neither code is present, nothing is recorded and the client is not updated.
            if (existe)
            {
                ClientesBll cliBll = new ClientesBll();
                NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();
                cliente = cliBll.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tranDet.cdgimnasio);
                NorriVo.Core.DAL.tblClientesXCodigopromocional cod = new NorriVo.Core.DAL.tblClientesXCodigopromocional();

                cod.DescripcionCodigo = codePromotional;
                cod.FechaCreacion = DateTime.Now;
                cod.FKCodigopromocionalID = codePromotionID;
                cod.IdentificacionCliente = tranDet.det_strIdentificacion;
                cod.intEmpresa = tranDet.cdgimnasio;
                cod.intSucursal = tranDet.det_intIdSucursal;
                cod.intNumeroFactura = numFac;

                ClientesXCodigosPromocionalesBll cbll = new ClientesXCodigosPromocionalesBll();
                if (cbll.Insert(cod))
                {

                }

                // Clears cli_codigosPromocionales once the code has been recorded against the
                // invoice; the results of the insert and of this update do not change the flow.
                cliente.cli_codigosPromocionales = null;

                if (cliBll.UpdateCliente(cliente))
                {

                }
            }

        }
        catch (Exception)
        {

            throw;
        }
    }



    /// <summary>
    /// Rewards the referrer of a referral code. If the referral exists and its status is false, it
    /// finds the referrer by email and gym, then the referrer's plan through GetPlanReferente, then
    /// the campaign in force now for that plan's gym and branch. A null at any of these steps ends
    /// the method without changes.
    /// </summary>
    private static void procesarCampañaReferidos(string codigo, int cdgimnasio)
    {
        try
        {
            ReferidoBll refBll = new ReferidoBll();
            NorriVo.Core.DAL.gim_Referido refDal = new NorriVo.Core.DAL.gim_Referido();
            refDal = refBll.GetReferidoByCodigoAndGym(codigo, cdgimnasio);

            if (refDal != null)
            {
                if (!refDal.ref_Estado)
                {
                    //Obtenemos datos del referente
                    ClientesBll cliBll = new ClientesBll();
                    NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();
                    cliente = cliBll.GetClienteByEmailYGym(refDal.ref_Correo_Refente, refDal.cdgimnasio);

                    if (cliente != null)
                    {
                        PlanesUsuarioBll publl = new PlanesUsuarioBll();
                        NorriVo.Core.DAL.gim_planes_usuario pu = new NorriVo.Core.DAL.gim_planes_usuario();

                        pu = publl.GetPlanReferente(cliente.cli_identifi, cliente.cdgimnasio);

                        if (pu != null)
                        {

                            CampañaReferidosBll cabll = new CampañaReferidosBll();
                            NorriVo.Core.DAL.gim_CampañaReferidos campa = new NorriVo.Core.DAL.gim_CampañaReferidos();

                            campa = cabll.GetCampañaVigente(DateTime.Now, pu.cdgimnasio, pu.plusu_sucursal);

                            if (campa != null)
                            {
                                //Recalculamos la vigencia del plan del cliente referente
                                DateTime newVigencia = Convert.ToDateTime(pu.plusu_fecha_vcto.ToString()).AddDays(campa.cref_intNumeroDias);
                                // Moves the plan's expiry forward by the campaign's day count; for
                                // example, an expiry 10 days away plus a 30-day campaign leaves it
                                // 40 days away. The modified fields flag the row for replication.
                                pu.plusu_fecha_vcto = newVigencia;
                                pu.bool_modificado_replica = true;
                                pu.plusu_modificado = 1;
                                pu.bits_replica = "111111111111111111111111111111";
                                publl.UpdatePlanUsuario(pu);
                            }
                        }
                    }
                }

            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Reloads the collect transaction and its detail by reference and delegates to generarFactura,
    /// throwing if that reports false.
    /// </summary>
    private static bool generateInvoice(string referenceCollect, int cdgimnasio)
    {
        try
        {
            NorriVo.Core.DAL.PEL_Transaccion Tran = new NorriVo.Core.DAL.PEL_Transaccion();
            NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            Tran = transBll.GetTransactionByReferencia(referenceCollect, cdgimnasio);
            TranDet = transBll.GetTransactionDetalleByReferencia(referenceCollect, cdgimnasio);

            if (generarFactura(Tran, TranDet))
            {
                return true;
            }
            else
            {
                throw new Exception("Su pago fue aprobado pero ocurrio un error al generra la factura");
            }
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Stores the invoice through insertarFactura, then records a registration step, finds the new
    /// invoice number and the contract data, and emails the client a success message with a link to
    /// download the contract. A failed insert throws; a failed email does not, and only skips the
    /// email log.
    /// </summary>
    private static bool generarFactura(NorriVo.Core.DAL.PEL_Transaccion Tran,
       NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet)
    {
        try
        {
            EnvioMail enviocorreo = new EnvioMail();
            PasosRegistroBll registroPaso1Bll = new PasosRegistroBll();
            eDataToDownloadContract data = new eDataToDownloadContract();
            PlanesUsuarioBll planuserBLL = new PlanesUsuarioBll();
            DetalleFacturaBll detalleFactBll = new DetalleFacturaBll();

            NorriVo.Core.DAL.gim_clientes client = new NorriVo.Core.DAL.gim_clientes();
            ClientesBll cliBll = new ClientesBll();
            client = cliBll.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);

            NorriVo.Core.DAL.gim_gimnasio gym = new NorriVo.Core.DAL.gim_gimnasio();
            GimnasioBll gymBll = new GimnasioBll();
            gym = gymBll.GetGymById(TranDet.cdgimnasio);

            if (insertarFactura(Tran, TranDet, client.cli_mail))
            {
                // Records a registration step for the client's email together with a path to the
                // client's main page for this gym.
                registroPaso1Bll.InsertarPaso1(client.cli_mail, Tran.cdgimnasio, 6, "~/Cliente/Principal/Principal.aspx?id=" + Tran.cdgimnasio);
                // GetIdClient turns a string identification into the numeric one when a matching
                // client exists, so the invoice lookup and the contract link use the same id.
                string idclient = GetIdClient(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                int numberFac = detalleFactBll.GetLastInvoice(TranDet.FK_strReferencia, Tran.cdgimnasio, idclient);

                var contract = string.Empty;
                var planType = string.Empty;
                // Defaults keep the email working when no contract data is found: empty contract
                // and plan type, and a cost of "0".
                var cost = "0";
                data = planuserBLL.GetDataContract(Tran.cdgimnasio, TranDet.det_intIdSucursal, numberFac, idclient);

                if (data != null)
                {
                    if (data.contract != null)
                    {
                        contract = data.contract;
                    }
                    if (data.planType != null)
                    {
                        planType = data.planType;
                    }
                    var inscriptionValue = data.inscriptionValue;
                    // The text of inscriptionValue replaces the "0" default whenever that text is
                    // not empty.
                    if (data.inscriptionValue.ToString() != "")
                    {
                        cost = data.inscriptionValue.ToString();
                    }
                }

                HttpRequest request = HttpContext.Current.Request;

                // The link base is the request's scheme, host and port followed by the application
                // path, so the contract link points back to the same deployment that handled the
                // payment.
                string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();

                string path = url + "/Cliente/HistoriaClinica/DownloadContract.aspx?id=" +
                    Tran.cdgimnasio + "&branchId=" +
                    TranDet.det_intIdSucursal + "&clientId=" + idclient + "&invoiceId=" + numberFac;
                string aLink = "<a href=\"" + path.ToString().Trim() + "\">Contrato PDF</a>";



                // The email body receives the start date formatted as yyyy/MM/dd and the HTML
                // anchor for the contract.
                if (enviocorreo.Enviar_Correo_Desde_Gimnasio(Tran.cdgimnasio,
                                        client.cli_mail,
                                        gym.gim_nombre_gimnasio + " - Pago Exitoso ",
                                        enviocorreo.Body_Mail_Web_Successfull_Pay(
                                            client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido,
                                            client.cli_mail,
                                            TranDet.det_strNombreSucursal,
                                            TranDet.det_strNombrePlan,
                                            TranDet.det_dtmFechaInicio.ToString("yyyy/MM/dd"),
                                            contract,
                                            planType,
                                            cost, client.cli_mail, idclient, aLink, Tran.cdgimnasio, idclient
                                         )
                                        ))
                {
                    // Logs the sent email against the gym, branch, invoice number, client and
                    // plan.
                    LogEmailSendingHelper logEmail = new LogEmailSendingHelper();
                    logEmail.InsertLogEmailSending(TranDet.cdgimnasio, TranDet.det_intIdSucursal, numberFac, client.cli_identifi, "Pago Exitoso Web", TranDet.det_intIdPlan, client.cli_mail);
                }
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }

            return true;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Returns a numeric identification for the client. Numeric input is returned trimmed;
    /// otherwise the client is looked up by its string id and its numeric cli_identifi is returned.
    /// With no match, or on any exception, the trimmed input comes back; for example, "AB123"
    /// matching a client with numeric id 987 yields "987".
    /// </summary>
    private static string GetIdClient(string clientId, int gymId)
    {
        try
        {
            Solnotra.NorriVo.AppCode.Funciones fun = new Funciones();
            if (fun.IsNumeric3(clientId.Trim()))
            {
                return clientId.Trim();
            }
            else
            {
                NorriVo.Core.DAL.gim_clientes cli = new NorriVo.Core.DAL.gim_clientes();
                ClientesBll cliBll = new ClientesBll();
                cli = cliBll.GetClienteByIdentifiString(clientId.Trim(), gymId);

                if (cli != null)
                {
                    return cli.cli_identifi.ToString().Trim();
                }
                return clientId = clientId.Trim();
            }

        }
        catch (Exception)
        {
            return clientId.Trim();
        }
    }

    /// <summary>
    /// Builds the invoice entity from the collect transaction and its detail and inserts it,
    /// marking the transaction used on success.
    /// </summary>
    private static bool insertarFactura(NorriVo.Core.DAL.PEL_Transaccion Tran, NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, string Usuario)
    {
        try
        {
            PlanesUsuarioBll Pu = new PlanesUsuarioBll();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            eFactura f = new eFactura();
            eFactura newf = new eFactura();

            f.cdgimnasio = Tran.cdgimnasio;
            f.IdPlan = TranDet.det_intIdPlan;
            f.IdSucursal = TranDet.det_intIdSucursal;
            f.Identificacion = TranDet.det_strIdentificacion;

            f.FormaPago = Tran.tran_strMedioPago;
            f.Valor_SI = TranDet.det_dcmValor_SI;
            f.Valor_CI = TranDet.det_dcmValor_CI;
            f.ValorAdi_SI = TranDet.det_dcmValorAdi_SI;
            f.ValorAdi_CI = TranDet.det_dcmValorAdi_CI;
            f.FechaInicio = TranDet.det_dtmFechaInicio;

            f.ReferenciaPagoWeb = Tran.tran_strReferencia;
            // Overwrites the gym id set above with the detail's gym id, so the detail's value wins
            // if the two differ.
            f.cdgimnasio = TranDet.cdgimnasio;
            // A null admin-cashing id or null admin amounts become 0.
            f.cashingAdminId = Convert.ToInt32(TranDet.det_intAdminCashingId == null ? 0 : TranDet.det_intAdminCashingId);
            f.cashingAdminCI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_CI == null ? 0 : TranDet.det_dcmValorAdmin_CI);
            f.cashingAdminSI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_SI == null ? 0 : TranDet.det_dcmValorAdmin_SI);


            if (f != null)
            {
                // GetFirstInvoice sets the first-invoice and update-previous flags on the same
                // object and returns it.
                newf = GetFirstInvoice(TranDet, f);
                f = newf;
            }

            // Transactions already marked failed or rejected, under either the Spanish or English
            // state names, are refused before anything is inserted.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" || Tran.tran_strEstado == "REJECTED")
            {
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);
            }

            if (Pu.InsertFacturaEntity(f))
            {
                // The transaction is flagged as used only after a successful insert; a failed
                // insert throws with a message meant for the client.
                Tran.tran_bitUsada = true;
                transBll.UpdateTransaccion(Tran);
                return true;
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }


        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Decides the two permanence flags on the invoice. Both stay false unless the gym
    /// configuration applies term plans and the plan has permanence. In that case, the client's
    /// invoice count for the plan is compared with the plan's permanence months.
    /// </summary>
    private static eFactura GetFirstInvoice(NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, eFactura fac)
    {
        try
        {
            PlanesUsuarioBll planusuarioBLL = new PlanesUsuarioBll();
            ConfiguracionBll cfgbll = new ConfiguracionBll();
            NorriVo.Core.DAL.tblConfiguracion configuracion = new NorriVo.Core.DAL.tblConfiguracion();
            NorriVo.Core.DAL.gim_planes plan = new NorriVo.Core.DAL.gim_planes();
            PlanesBll planbll = new PlanesBll();


            bool primerafactura = false;
            bool updatepermanencias = false;
            int tempPermanenciaPlan = 0;
            int quantityInvoices = 0;

            configuracion = cfgbll.GetConfiguration(TranDet.cdgimnasio);

            if (configuracion != null && configuracion.applyTermPlan != null)
            {
                if (Convert.ToBoolean(configuracion.applyTermPlan) == true)
                {
                    plan = planbll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                    if (plan != null && plan.pla_bitPermanencia != null)
                    {
                        if (Convert.ToBoolean(plan.pla_bitPermanencia) == true)
                        {
                            tempPermanenciaPlan = Convert.ToInt32(plan.pla_intMesesPermanencia == null ? 0 : plan.pla_intMesesPermanencia);
                            quantityInvoices = planusuarioBLL.GetQuantityInvoices("Quantity", TranDet.det_strIdentificacion, TranDet.det_intIdPlan, TranDet.cdgimnasio);

                            // With 12 permanence months: 0 invoices gives a first invoice; 12 or
                            // more gives a first invoice and asks to update the previous ones (12
                            // - 12 = 0); 5 gives neither flag (12 - 5 = 7). A null month count is
                            // read as 0, so any existing invoice starts a new term.
                            if (quantityInvoices <= 0)
                            {
                                primerafactura = true;
                            }
                            else
                            {
                                if ((tempPermanenciaPlan - quantityInvoices) <= 0)
                                {
                                    primerafactura = true;
                                    updatepermanencias = true;
                                }
                                else
                                {
                                    primerafactura = false;
                                }
                            }
                        }
                    }
                }
            }

            fac.firstInvoice = primerafactura;
            fac.updatePreviousInvoices = updatepermanencias;

            return fac;
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Maps a franchise code and gateway id to a payment form, returning "TC" when no franchise row
    /// matches.
    /// </summary>
    private static string getMethodByFranquiseAndPaymentGateway(string franquise, int paymentGatewayID)
    {
        try
        {
            string met = "";
            NorriVo.Core.DAL.Franquise fr = new NorriVo.Core.DAL.Franquise();
            FranchiseBll fb = new FranchiseBll();
            fr = fb.getByCodeAndPaymentGateway(franquise, paymentGatewayID);
            if (fr != null)
            {
                met = fr.PaymentForm;
            }
            else
            {
                met = "TC";
            }

            return met;
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Inserts a new transaction and detail for a charge result. The state, token text, franchise,
    /// bank, reasons and currency come from the caller. The merchant credentials come from the
    /// data-commerce record for the gym, branch and payment method, and the amounts, plan and dates
    /// come from the DatosPago. On failure it logs the exception message and rethrows.
    /// </summary>
    private static bool saveTransactionApproved(eSessionPay sessionPay, DatosPago dp, string res, string token, string franq, string nameBank, string reasonCode, string reasonText, string divisa, string method, string sessionID, string cokie)
    {
        dLogs log = new dLogs();
        try
        {
            Funciones fun = new Funciones();
            NorriVo.Core.BLL.DataCommerceBll datacommerce = new NorriVo.Core.BLL.DataCommerceBll();
            eDataCommerce dataCommerce = new eDataCommerce();

            dataCommerce = datacommerce.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            NorriVo.Core.DAL.PEL_Transaccion tran = new NorriVo.Core.DAL.PEL_Transaccion();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            tran.tran_intTransactionId = 1;
            // A missing gateway request id is stored as "1", next to the fixed integer transaction
            // id of 1.
            tran.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            tran.tran_modificado = 1;
            tran.tran_strEstado = res;
            tran.tran_strReferencia = dp.reference;
            // An automaticDebit of 2 is stored as RECURRENTE and 1 as UNICO; any other value
            // leaves the payment type unset.
            if (dp.automaticDebit == 2)
            {
                tran.tran_strTipoPago = "RECURRENTE";
            }
            else if (dp.automaticDebit == 1)
            {
                tran.tran_strTipoPago = "UNICO";
            }


            //PAYU
            tran.tran_Identificador = dataCommerce.identifier;
            // The MD5 key is stored empty, while the account and merchant ids come from the
            // data-commerce record.
            tran.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            tran.tran_LlaveMD5 = "";
            tran.AccountID = dataCommerce.accountID;
            tran.MerchantID = dataCommerce.merchantID;
            tran.PaymentMethodID = dp.automaticDebit;

            //fin PAYU

            tran.tran_strAutorizacion_CUS = dp.authorizationCUS;
            tran.tran_strCodigoFranquicia = franq;
            tran.tran_strMedioPago = method;
            tran.tran_strNombreBanco = nameBank;
            tran.tran_strReasonCode = reasonCode;
            tran.tran_strReasonText = reasonText;
            tran.tran_strTipoMoneda = divisa;
            tran.tran_strTokenUtilizado = token;
            // Records which gateway the gym uses at the time of the charge.
            tran.tran_PaymentGatewayId = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;
            tran.sessionID = sessionID;
            tran.cokie = cokie;

            NorriVo.Core.DAL.PEL_TransaccionDetalle trande = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            trande.cdgimnasio = dp.cdgimnasio;
            trande.det_dcmValor_CI = dp.value_CI;
            trande.det_dcmValor_SI = dp.value_SI;
            trande.det_dcmValorAdi_CI = dp.valueAdi_CI;
            trande.det_dcmValorAdi_SI = dp.valueAdi_SI;
            trande.det_dtmFechaInicio = dp.initDate;
            trande.det_intIdPlan = dp.idPlan;
            trande.det_intIdSucursal = dp.idBranch;
            trande.det_modificado = 1;
            trande.det_strCodigoReferido = dp.referredCode;
            trande.det_strCodigoConvenio = dp.aggreementCode;
            Funciones fn = new Funciones();
            // Uses IsNumeric, whereas GetIdClient uses IsNumeric3, but with the same fallback: a
            // non-numeric id is replaced by the matching client's numeric id, or kept trimmed if
            // no client matches.
            if (fn.IsNumeric(dp.idClient.Trim()))
            {
                trande.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                NorriVo.Core.DAL.gim_clientes cli = new NorriVo.Core.DAL.gim_clientes();
                ClientesBll cliBll = new ClientesBll();
                cli = cliBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cli != null)
                {
                    trande.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    trande.det_strIdentificacion = dp.idClient.Trim();
                }

            }

            trande.det_strIdentificacionMemb = "";
            trande.det_strNombrePlan = dp.namePLan;
            trande.det_strNombreSucursal = dp.nameBranch;
            trande.det_strTipoCompra = dp.description;
            trande.FK_strReferencia = dp.reference;
            trande.det_intAdminCashingId = dp.cashingAdminId;
            trande.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            trande.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            NorriVo.Core.BLL.PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();

            // After a successful insert, a failed payment-log insert is only logged. A failed
            // transaction insert throws a client-facing message that includes the transaction id,
            // which is 1 as set above.
            if (transBll.InsertTransaction(tran, trande))
            {
                NorriVo.Core.BLL.LogPagosBll logBll = new NorriVo.Core.BLL.LogPagosBll();

                if (logBll.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio, null, null, null) != 1)
                {
                    log.EscribirError("No se guardó el log de pago para la transacción" + tran.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }
        }
        catch (Exception ex)
        {
            // Every failure in this method is written to the error log, under the log-failure
            // prefix, before being rethrown.
            log.EscribirError("No se guardó el log de pago para la transacción" + ex.Message);
            throw ex;
        }
    }

    /// <summary>
    /// Normalizes and then checks the card data in order, throwing on the first problem with a
    /// user-facing message. Afterwards it fills in the payment method from the card number.
    /// </summary>
    private static dataTokenize validateData(dataTokenize tk)
    {
        try
        {
            // Padding runs before the checks, so "5" becomes "05" and "3" becomes "03", while a
            // two-digit value stays as it is.
            tk.yearExpirate = tk.yearExpirate.PadLeft(2, '0');
            tk.monthExpirate = tk.monthExpirate.PadLeft(2, '0');

            NorriVo.Core.DAL.gim_gimnasio gym = new NorriVo.Core.DAL.gim_gimnasio();
            NorriVo.Core.BLL.GimnasioBll gymBll = new GimnasioBll();
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll();
            NorriVo.Core.DAL.PEL_TransaccionDetalle tranDet = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            Funciones f = new Funciones();

            gym = gymBll.GetGymById(tk.cdgimnasio);

            if (gym == null)
            {
                throw new Exception("No existe gimnasio enviado");
            }

            // Confirms that both the gym and the transaction detail exist before looking at the
            // card.
            tranDet = transBll.GetTransactionDetalleByReferencia(tk.reference, tk.cdgimnasio);

            if (tranDet == null)
            {
                throw new Exception("No se encontro transaccion enviada");
            }
            if (!f.IsAlphaNumeric(tk.idCard))
            {
                throw new Exception("Solo se permiten números y letras en el campo identificación");
            }
            int month = DateTime.Now.Month;
            int year = DateTime.Now.Year;

            if (tk.monthExpirate == null || tk.monthExpirate == "")
            {
                throw new Exception("Por favor ingrese mes de expiración");
            }
            if (tk.yearExpirate == null || tk.yearExpirate == "")
            {
                throw new Exception("Por favor ingrese año de expiración");
            }
            if (!f.IsNumeric(tk.yearExpirate))
            {
                throw new Exception("Solo se permiten números en el campo fecha de vencimiento YY");
            }
            if (!f.IsNumeric(tk.monthExpirate))
            {
                throw new Exception("Solo se permiten números en el campo fecha de vencimiento MM");
            }
            if (Convert.ToInt32(tk.yearExpirate) <= 0)
            {
                throw new Exception("Fecha de expiración inválida");
            }
            if (Convert.ToInt32(tk.monthExpirate) <= 0)
            {
                throw new Exception("Fecha de expiración inválida");

            }
            if (Convert.ToInt32(tk.monthExpirate) > 12)
            {
                throw new Exception("Fecha de expiración inválida");

            }
            // Years are read as 20YY, so "05" becomes 2005 and fails once the current year is
            // later. When the year equals the current one, the month must be at least the current
            // month, which means a card expiring this month is still accepted.
            if (Convert.ToInt32(tk.yearExpirate) + 2000 < year)
            {
                throw new Exception("Fecha de expiración inválida");
            }
            if (Convert.ToInt32(tk.yearExpirate) + 2000 == year)
            {
                if (Convert.ToInt32(tk.monthExpirate) < month)
                {
                    throw new Exception("Fecha de expiración inválida");
                }
            }
            // An empty or blank card number skips both checks. The regex is applied to the
            // untrimmed number, so surrounding spaces fail it, while the Luhn check uses the
            // trimmed value.
            if (tk.numberCard.Trim().Length > 0)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(tk.numberCard, "^[0-9]*$"))
                {
                    throw new Exception("Número de tarjeta inválido");
                }
                if (GetMod10Digit(tk.numberCard.Trim()) != 0)
                {
                    throw new Exception("Número de tarjeta inválido");
                }
            }

            if (!f.IsNumeric(tk.cvv))
            {
                throw new Exception("El código de verificación debe ser numerico" );
            }

            // The CVV must be numeric and at least three characters long after trimming; no upper
            // bound is checked.
            if (tk.cvv.Trim().Length < 3)
            {
                throw new Exception("Código de verificación invalido");
            }
            if (!f.SoloLetrasYEspacio(tk.nameCard))
            {
                throw new Exception("Solo se permiten letras en el campo nombre");
            }

            // The detected franchise is stored in tk.paymentMethod, which updateTransaction later
            // saves as the franchise code.
            tk.paymentMethod = getPaymentMethod(tk.numberCard, tk.cdgimnasio);

            return tk;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Computes the Luhn sum modulo 10; a result of 0 means the number passes. Walking from the
    /// rightmost digit, every second digit is doubled and reduced by 9 when it exceeds 9. For
    /// "79927398713" the terms are 3, 2, 7, 7, 9, 6, 7, 4, 9, 9, 7, which sum to 70, giving 0.
    /// </summary>
    public static int GetMod10Digit(string Number)
    {
        int sum = 0;
        bool flip = false;

        char[] digits = Number.ToCharArray();

        for (int i = digits.Length - 1; i >= 0; i--)
        {
            // validateData calls this only after its regex has admitted digits alone, so each
            // character yields a value from 0 to 9.
            int currentDigit = (int)char.GetNumericValue(digits[i]);

            if (flip)
            {
                currentDigit *= 2;

                if (currentDigit > 9)
                    currentDigit -= 9;
            }

            sum += currentDigit;
            flip = !flip;
        }

        return (sum % 10);
    }

    /// <summary>
    /// Runs the same Luhn test but returns a boolean. Non-digit characters are dropped, and null or
    /// empty input returns false. Each doubled value is reduced by adding its two digits, so 8 * 2
    /// = 16 gives 1 + 6 = 7, the same as 16 - 9.
    /// </summary>
    public static bool Mod10Check(string creditCardNumber)
    {
        if (string.IsNullOrEmpty(creditCardNumber))
        {
            return false;
        }

        // The Mod10Check (Luhn Formula) works from right to left so it is easier to implement using a reversing for loop
        var sum = creditCardNumber
            .Where(e => (e >= '0' && e <= '9'))
            .Reverse()
            .Select((e, i) => ((int)e - 48) * (i % 2 == 0 ? 1 : 2))
            .Sum((e) => e / 10 + e % 10);

        return sum % 10 == 0;
    }

    /// <summary>
    /// Asks the franchise layer for the card's franchise under the gym's gateway, passing 0 when
    /// the gym has no gateway id.
    /// </summary>
    private static string getPaymentMethod(string numberCard, int cdgimnasio)
    {
        try
        {
            NorriVo.Core.DAL.gim_gimnasio gym = new NorriVo.Core.DAL.gim_gimnasio();
            NorriVo.Core.BLL.GimnasioBll gymBll = new GimnasioBll();
            gym = gymBll.GetGymById(cdgimnasio);

            string franq = "";
            FranchiseBll franq_Bll = new FranchiseBll();
            franq = franq_Bll.processFranquise(numberCard, Convert.ToInt32(gym.paymentGatewayID == null ? 0 : gym.paymentGatewayID));
            return franq;
        }
        catch (Exception)
        {

            throw;
        }

    }

    /// <summary>
    /// Returns true when an IP record exists for this address and gym, and false otherwise.
    /// </summary>
    private static bool isCounterIP(string localIP, int cdgimnasio)
    {
        try
        {
            LocalIPOnlineSaleBll localBll = new LocalIPOnlineSaleBll();
            eLocalIPOnlineSale local = new eLocalIPOnlineSale();
            local = localBll.getByIPGym(localIP, cdgimnasio);

            if (local == null)
            {
                return false;
            }

            return true;
        }
        catch (Exception)
        {

            throw;
        }
    }


    #endregion

    #region public methods

    /// <summary>
    /// Web method with session access. It returns null unless the reference matches the one stored
    /// in the session under ReferenciaPAYU, so a caller can load data only for the reference held
    /// by its own session.
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession = true)]
    public static eCliente loadDataClient(string reference, int cdgimnasio)
    {
        try
        {
            if ((string)HttpContext.Current.Session["ReferenciaPAYU"] != reference) return null;
            return loadECliente(reference, cdgimnasio);
        }
        catch (Exception EX)
        {
            throw EX;
        }
    }

    /// <summary>
    /// Session-backed flag that limits SSL/TLS retries; a missing session entry reads as false.
    /// </summary>
    private static bool contador
    {
        get
        {
            bool count;
            count = Boolean.Parse((HttpContext.Current.Session["contador"] ?? false).ToString());
            return count;
        }

        set
        {
            HttpContext.Current.Session["contador"] = value;
        }
    }

    /// <summary>
    /// Entry point for a subscription attempt. An exception whose message mentions SSL/TLS triggers
    /// one retry of the whole chain if the session flag is still false; steps completed before the
    /// error then run again under a new collect reference. The flag is set before retrying and is
    /// not cleared here, so later SSL/TLS failures in the same session are rethrown at once. Other
    /// exceptions pass through.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static bool processSubscriptionPAYU(dataTokenize tk)
    {
        try
        {
            return processSubscription(tk);
        }
        catch (Exception ex)
        {
            if (ex.Message.Contains("SSL/TLS"))
            {
                if (!contador)
                {
                    contador = true;
                    return processSubscriptionPAYU(tk);
                }
                else
                {
                    contador = true;
                    throw ex;
                }
            }
            else
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// Web method that checks whether an IP is registered for the gym given by the id query
    /// parameter.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static bool isCounterIP(string localIP)
    {
        try
        {
            int cdgimnasio;
            try
            {
                // A missing or non-numeric id ends up in the catch below and is reported as
                // "Ingrese desde su gimnasio".
                cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            }
            catch (Exception)
            {

                throw new Exception("Ingrese desde su gimnasio");
            }


            return isCounterIP(localIP, cdgimnasio);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

}
