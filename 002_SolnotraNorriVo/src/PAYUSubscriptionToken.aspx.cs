/*
 * Serves two static page methods that a client script calls for a card-subscription page: one
 * returns the customer's display data for a pending payment reference, the other validates the
 * submitted card data and stores a gateway token. The subscription path runs processSubscription,
 * then validateData (which fills paymentMethod through getPaymentMethod), then tokenizeCard, then
 * processAnswerTokenize, then updateTransaction. The transaction row is keyed by the reference and
 * the gym code. Each step turns a false result into an exception, so the Boolean methods
 * effectively either return true or throw. No state is shared between calls: every method builds
 * its own BLL objects.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class PaymentGateway_PAYU_PAYUSubscriptionToken : System.Web.UI.Page
{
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

    /// <summary>
    /// Looks up the transaction detail by reference and gym, then the client by the detail's
    /// identification. It throws if either is missing, so a returned eCliente always has its
    /// identifier, full name and session fields filled.
    /// </summary>
    private static eCliente loadECliente(string reference, int cdgimnasio)
    {
        try
        {
            eCliente user = new eCliente();
            PEL_TransaccionDetalle transaccionesDetalle = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll();
            transaccionesDetalle = transaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transaccionesDetalle != null)
            {
                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBLL = new ClientesBll();
                cliente = clienteBLL.GetClienteByIdentificacionYGym(transaccionesDetalle.det_strIdentificacion, cdgimnasio);
                if (cliente != null)
                {
                    tblConfiguracion configuracion = new tblConfiguracion();
                    ConfiguracionBll configuracionBLL = new ConfiguracionBll();
                    Boolean idType = false; //false numerico, true alfaNumerico
                    Boolean isNumeric = false; //false alfaNumerico, true numerico

                    Funciones fn = new Funciones();
                    // The gym setting decides which identifier is shown. When string identifiers
                    // are enabled, the numeric or string field is picked per client; otherwise the
                    // numeric field is always used.
                    idType = configuracionBLL.ValidarIdentificacionString(cdgimnasio);
                    if (idType == true) //se muestra clave alfanumerica
                    {
                        // A null or "0" string identifier is replaced by "1" before the check, so
                        // IsNumeric3 never receives null. When the check reports numeric, the
                        // numeric cli_identifi is returned instead of the string.
                        isNumeric = fn.IsNumeric3((cliente.cli_identifiString == null ? "0" : cliente.cli_identifiString) == "0" ? "1" : cliente.cli_identifiString);
                        user.cli_identifi = isNumeric == true ? cliente.cli_identifi : cliente.cli_identifiString;
                    }
                    else
                    {
                        user.cli_identifi = cliente.cli_identifi;
                    }

                    CryptoMD5 cryptoMD5 = new CryptoMD5();
                    // Missing surnames become empty strings, so a client with no surnames still
                    // gets the name followed by two trailing spaces.
                    user.cli_nombres = cliente.cli_nombres + " " + (cliente.cli_primer_apellido == null ? "" : cliente.cli_primer_apellido) + " " + (cliente.cli_segundo_apellido == null ? "" : cliente.cli_segundo_apellido);
                    // MD5 of the session id plus the current time of day, so two loads in the same
                    // session produce different values.
                    user.sessionID = cryptoMD5.GetMD5(HttpContext.Current.Session.SessionID.ToString() + DateTime.Now.TimeOfDay.ToString());
                    user.cokie = HttpContext.Current.Session.SessionID.ToString();
                    // Builds an HTML fragment of a paragraph, an image, a script and an object
                    // element. Each element requests a remote resource whose id is the hashed
                    // session value followed by a fixed suffix.
                    user.scriptSecurity = "<p style=\"background: url(https://maf.pagosonline.net/ws/fp?id=" + user.sessionID + "80200)\"></p>" +
                        "<img src = \"https://maf.pagosonline.net/ws/fp/clear.png?id=" + user.sessionID + "80200\" >" +
                        "<script src = \"https://maf.pagosonline.net/ws/fp/check.js?id=" + user.sessionID + "80200\" ></script>" +
                        "<object type = \"application/x-shockwave-flash\" data = \"https://maf.pagosonline.net/ws/fp/fp.swf?id=" + user.sessionID + "80200\" width = \"1\" height = \"1\" id = \"thm_fp\" >" +
                        "<param name = \"movie\" value = \"https://maf.pagosonline.net/ws/fp/fp.swf?id=" + user.sessionID + "80200\" /></object>";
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

            return user;
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// Sends the validated data to the PAYU implementation of IPaymentGateway and hands the answer
    /// on for persistence. Whatever that answer is, the result of this method is what
    /// updateTransaction returns.
    /// </summary>
    private static Boolean tokenizeCard(dataTokenize tk)
    {
        try
        {
            IPaymentGateway paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
            AnswerTokenize answerTokenize = paymentGateway.tokenize(tk);
            return processAnswerTokenize(answerTokenize, tk);
        }
        catch (Exception ex)
        {

            throw ex;
        }


    }

    /// <summary>
    /// Always delegates to updateTransaction, so a failed gateway answer is still stored, as a
    /// failed transaction, rather than raised here.
    /// </summary>
    private static Boolean processAnswerTokenize(AnswerTokenize answerTokenize, dataTokenize tk)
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
        catch (Exception ex)
        {

            throw ex;
        }

    }

    /// <summary>
    /// Maps the gateway answer onto the stored transaction and saves it. Only SUCCESS sets
    /// APROBADA; ERROR and any other code set FALLIDA with a reason text.
    /// </summary>
    private static Boolean updateTransaction(AnswerTokenize answerTokenize, dataTokenize tk)
    {
        try
        {
            Errores.dLogs log = new Errores.dLogs();
            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll();
            PEL_Transaccion transaccion = new PEL_Transaccion();
            // The row is read by the same reference and gym that validateData already checked
            // against the transaction detail.
            transaccion = transaccionesBll.Get(tk.reference, tk.cdgimnasio);
            string token = "";
            string reasonText = "";
            string lastDigits = "";
            switch (answerTokenize.code)
            {
                case "SUCCESS":
                    // If a SUCCESS answer carries no token object, the state loaded from the row
                    // is kept and the token and last digits stay empty.
                    if (answerTokenize.creditCardToken != null)
                    {
                        transaccion.tran_strEstado = "APROBADA";
                        token = answerTokenize.creditCardToken.creditCardTokenId;
                        reasonText = "";
                        // Takes the last four characters of the masked number. For example, a
                        // masked value ending in "1111" stores "1111". A masked value shorter than
                        // four characters makes Substring throw.
                        lastDigits = answerTokenize.creditCardToken.maskedNumber.ToString().Substring(answerTokenize.creditCardToken.maskedNumber.ToString().Length - 4, 4);
                    }
                    break;
                case "ERROR":
                    transaccion.tran_strEstado = "FALLIDA";
                    reasonText = answerTokenize.error;
                    break;
                default:
                    transaccion.tran_strEstado = "FALLIDA";
                    reasonText = "FALLIDA";
                    break;
            }
            // These fields are written for every outcome, so a failed attempt still records the
            // expiry, franchise, session and cookie values.
            transaccion.tran_strTokenUtilizado = token;
            transaccion.tran_strMedioPago = "TC";
            transaccion.tran_strNombreBanco = "";
            transaccion.tran_strTipoMoneda = "";
            transaccion.tran_strTipoPago = "SUBSCRIPCIÓN";
            transaccion.tran_dtmFecha = DateTime.Now;
            transaccion.tran_strAutorizacion_CUS = "00";
            transaccion.tran_strCodigoFranquicia = tk.paymentMethod;
            transaccion.tran_strReasonCode = "";
            transaccion.tran_strReasonText = reasonText;
            transaccion.Quote = Convert.ToInt32(tk.quote);
            transaccion.MonthExpirate = tk.monthExpirate;
            transaccion.YearExpirate = tk.yearExpirate;
            transaccion.LastDigits = lastDigits;
            transaccion.sessionID = tk.sessionID;
            transaccion.cokie = tk.cokie;

            if (transaccionesBll.updateTransaction(transaccion))
            {
                LogPagosBll b = new LogPagosBll();
                // A log insert that does not return 1 is only written to the error log. The method
                // still returns true because the transaction itself was saved.
                if (b.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio, null, null) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                }

                return true;
            }
            else
            {
                throw new Exception("Ocurrió un error al actualizar la transaccion");
            }



        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    private static Boolean processPay(dataTokenize tk)
    {
        try
        {
            return true;
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// validateData returns the same object with padded expiry fields and paymentMethod set, so
    /// tokenizing must come after it.
    /// </summary>
    private static Boolean processSubscription(dataTokenize tk)
    {
        try
        {
            tk = validateData(tk);
            if (tokenizeCard(tk))
            {
                return true;
            }
            else
            {
                throw new Exception("Ocurrió un problema al tokenizar la trajeta");
            }

        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// Checks that the gym and transaction exist and that the card fields are well formed, throwing
    /// a message for the first failure. It returns the padded object.
    /// </summary>
    private static dataTokenize validateData(dataTokenize tk)
    {
        try
        {
            // Padding makes a one-digit input like "7" become "07". Both fields are still parsed
            // as integers later, so padding does not change their numeric value.
            tk.yearExpirate = tk.yearExpirate.PadLeft(2, '0');
            tk.monthExpirate = tk.monthExpirate.PadLeft(2, '0');

            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnasioBLL = new GimnasioBll();
            PEL_TransaccionesBll transaccionBLL = new PEL_TransaccionesBll();
            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();
            Funciones fn = new Funciones();
            gimnasio = gimnasioBLL.GetGymById(tk.cdgimnasio);
            if (gimnasio == null)
            {
                throw new Exception("No existe gimnasio enviado");
            }
            transaccionDetalle = transaccionBLL.GetTransactionDetalleByReferencia(tk.reference, tk.cdgimnasio);
            if (transaccionDetalle == null)
            {
                throw new Exception("No se encontro transaccion enviada");
            }

            int month = DateTime.Now.Month;
            int year = DateTime.Now.Year;
            if (!fn.IsAlphaNumeric(tk.idCard))
            {
                throw new Exception("Solo se permiten números y letras en el campo identificación");
            }
            if (tk.monthExpirate == null || tk.monthExpirate == "")
            {
                throw new Exception("Por favor ingrese mes de expiración");
            }

            if (tk.yearExpirate == null || tk.yearExpirate == "")
            {
                throw new Exception("Por favor ingrese año de expiración");
            }
            if (!fn.IsNumeric(tk.yearExpirate))
            {
                throw new Exception("Solo se permiten números en el campo fecha de vencimiento YY");
            }
            if (!fn.IsNumeric(tk.monthExpirate))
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
            // A two-digit year is read as 2000 plus its value. A year before the current one is
            // rejected outright.
            if (Convert.ToInt32(tk.yearExpirate) + 2000 < year)
            {
                throw new Exception("Fecha de expiración inválida");
            }
            // In the current year, the card is rejected only if its month is earlier than the
            // current month, so a card expiring this month passes.
            if (Convert.ToInt32(tk.yearExpirate) + 2000 == year)
            {
                if (Convert.ToInt32(tk.monthExpirate) < month)
                {
                    throw new Exception("Fecha de expiración inválida");
                }
            }
            // An empty or all-blank card number skips both digit checks, yet it is still passed to
            // getPaymentMethod.
            if (tk.numberCard.Trim().Length > 0)
            {
                // The regex runs on the untrimmed value, so surrounding spaces fail it even though
                // the length test used the trimmed value.
                if (!Regex.IsMatch(tk.numberCard, @"^[0-9]*$"))
                {
                    throw new Exception("Número de tarjeta inválido");
                }
                // A result of 0 means the number passes the mod 10 check.
                if (GetMod10Digit(tk.numberCard.Trim()) != 0)
                {
                    throw new Exception("Número de tarjeta inválido");
                }
            }

            if (!fn.SoloLetrasYEspacio(tk.nameCard))
            {
                throw new Exception("Solo se permiten letras en el campo nombre");
            }
            tk.paymentMethod = getPaymentMethod(tk.numberCard, tk.cdgimnasio);
            
            return tk;

        }
        catch (Exception ex)
        {

            throw ex;
        }

    }

    /// <summary>
    /// Walks the digits from right to left and doubles every second one, starting with the second
    /// from the right. Any doubled value above 9 has 9 subtracted. For "18": 8 adds 8, then 1
    /// doubled adds 2, giving a sum of 10, so the method returns 0.
    /// </summary>
    public static int GetMod10Digit(String Number)
    {
        int Sum = 0;
        Boolean Alt = false;
        char[] digits = Number.ToCharArray();
        for (int i = digits.Length - 1; i >= 0; i--)
        {


            // GetNumericValue returns -1 for a non-digit, which would corrupt the sum. The caller
            // checks the string with its regex first.
            int curDigit = (int)Char.GetNumericValue(digits[i]);
            if (Alt)
            {
                curDigit *= 2;
                if (curDigit > 9) curDigit -= 9;
            }
            Sum += curDigit;
            Alt = !Alt;
        }
        return Sum % 10;
    }

    //This will check if the number for the credit card is valid using the mod 10 algorithm
    public static Boolean Mod10Check(string creditCardNumber)
    {
        if (string.IsNullOrEmpty(creditCardNumber))
            return false;

        // Non-digits are dropped and the digits reversed. Odd positions are doubled, and each
        // value adds its tens and units digits, which equals subtracting 9 for doubled values. For
        // "18", the reversed digits 8 and 1 give 8 + 2 = 10, so the check is true.
        int sum =
            creditCardNumber
                .Where(e => e >= '0' && e <= '9')
                .Reverse()
                .Select((e, i) => (e - 48) * (i % 2 == 0 ? 1 : 2))
                .Sum(e => e / 10 + e % 10);

        return sum % 10 == 0;
    }


    /// <summary>
    /// Resolves the card's franchise code for the gym's configured gateway. A null paymentGatewayID
    /// becomes 0. It is only called after validateData has confirmed the gym exists, so gimnasio is
    /// not null here.
    /// </summary>
    private static string getPaymentMethod(string numberCard, int cdgimnasio)
    {
        try
        {
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnasioBLL = new GimnasioBll();
            gimnasio = gimnasioBLL.GetGymById(cdgimnasio);

            string paymentMethod = "";
            FranchiseBll franchiseBLL = new FranchiseBll();
            int paymentGatewayID = Convert.ToInt32(gimnasio.paymentGatewayID == null ? 0 : gimnasio.paymentGatewayID);
            paymentMethod = franchiseBLL.processFranquise(numberCard, paymentGatewayID);


            return paymentMethod;
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }

    /// <summary>
    /// A static page method that client script can call. The result is serialized back to the
    /// caller, and any lookup failure reaches the client as the exception's message.
    /// </summary>
    [WebMethod]
    public static eCliente loadDataClient(string reference, int cdgimnasio)
    {
        try
        {
            return loadECliente(reference, cdgimnasio);
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }


    /// <summary>
    /// The entry point for the client's subscription submit. It returns true once the card is
    /// tokenized and the transaction is saved; otherwise the first validation or update failure is
    /// rethrown to the caller.
    /// </summary>
    [WebMethod]
    public static Boolean processSubscriptionPAYU(dataTokenize tk)
    {
        try
        {
            return processSubscription(tk);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
