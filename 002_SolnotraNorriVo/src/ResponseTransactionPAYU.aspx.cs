/*
 * Receives the form post the payment gateway sends to this page, stores every field, and later
 * creates a pending transaction if the sale reference is not yet stored for the gym. Page_Load
 * reads the fields and the gym and branch ids from the query string, resolves the gym's gateway
 * and hands everything to processTransaction. processTransaction stores the raw post and queues
 * processResponse on a thread-pool task. After a delay, that task checks for an existing
 * transaction; if there is none, it queries the gateway service and builds payment data from a
 * stored subscription detail (WEB) or a recurring charge (PEL), and saveTransactionPending inserts
 * the result. Failures on the request thread and on the task are both written to the
 * failed-response log and mailed.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class PaymentGateway_PAYU_ResponseTransactionPAYU : Page
{
    /// <summary>
    /// Runs for every request to the page. All the work sits inside one try, so any failure,
    /// including a missing or non-numeric query id, ends in the failed-response log and a mail
    /// rather than escaping the page.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Collects a readable dump of the received fields as "name:value" pairs joined by ", ".
        // For a post that carries only Variable=a and test=1, it reads "Variable:a,
        // response_code_pol:, phone:, additional_value:, test:1, ..." because every field is
        // appended, even when empty.
        string datosLog = String.Empty;
        // Nullable, so the catch block logs null when the failure happened before the query string
        // was parsed.
        int? cdgimnasio = null;
        // Same as cdgimnasio, but for the branch id from the query string.
        int? idBranch = null;
        // Each of these locals takes the form field of the same name. The empty default means an
        // absent field is logged and forwarded as "", and customer_number is still "" in the
        // failure log if the reads never ran.
        string Variable = "";
        string response_code_pol = "";
        string phone = "";
        string additional_value = "";
        string test = "";
        string transaction_date = "";
        string cc_number = "";
        string cc_holder = "";
        string error_code_bank = "";
        string billing_country = "";
        string bank_referenced_name = "";
        string description = "";
        string administrative_fee_tax = "";
        string value = "";
        string administrative_fee = "";
        string payment_method_type = "";
        string office_phone = "";
        string email_buyer = "";
        string response_message_pol = "";
        string error_message_bank = "";
        string shipping_city = "";
        string transaction_id = "";
        string sign = "";
        string tax = "";
        string payment_method = "";
        string billing_address = "";
        string payment_method_name = "";
        string pse_bank = "";
        string state_pol = "";
        string date = "";
        string nickname_buyer = "";
        string reference_pol = "";
        string currency = "";
        string risk = "";
        string shipping_address = "";
        string bank_id = "";
        string payment_request_state = "";
        string customer_number = "";
        string administrative_fee_base = "";
        string attempts = "";
        string merchant_id = "";
        string exchange_rate = "";
        string shipping_country = "";
        string installments_number = "";
        string franchise = "";
        string payment_method_id = "";
        string extra1 = "";
        string extra2 = "";
        string antifraudMerchantId = "";
        string extra3 = "";
        string nickname_seller = "";
        string ip = "";
        string airline_code = "";
        string billing_city = "";
        string pse_reference1 = "";
        string reference_sale = "";
        string pse_reference3 = "";
        string pse_reference2 = "";

        // The form collection is only used to test whether anything was posted; the reads below go
        // through the page's own Request.Form.
        var request = HttpContext.Current.Request.Form;
        // These stay null and empty until the gateway lookup succeeds, so an earlier failure is
        // logged without gateway data.
        int? paymentGatewayID = null;
        string paymentGatewayName = "";
        try
        {
            // An empty form skips everything: no post is stored, no log is written and no mail is
            // sent.
            if (request.AllKeys.Length > 0)
            {

                // Every field follows the same pattern: a missing key becomes "", and the value is
                // appended to datosLog right away, so the dump already holds all fields when the
                // ids are parsed.
                Variable = Request.Form["Variable"] == null ? "" : Request.Form["Variable"].ToString();
                datosLog += "Variable:" + Variable;
                response_code_pol = Request.Form["response_code_pol"] == null ? "" : Request.Form["response_code_pol"].ToString();
                datosLog += ", response_code_pol:" + response_code_pol;
                phone = Request.Form["phone"] == null ? "" : Request.Form["phone"].ToString();
                datosLog += ", phone:" + phone;
                additional_value = Request.Form["additional_value"] == null ? "" : Request.Form["additional_value"].ToString();
                datosLog += ", additional_value:" + additional_value;
                test = Request.Form["test"] == null ? "" : Request.Form["test"].ToString();
                datosLog += ", test:" + test;
                transaction_date = Request.Form["transaction_date"] == null ? "" : Request.Form["transaction_date"].ToString();
                datosLog += ", transaction_date:" + transaction_date;
                cc_number = Request.Form["cc_number"] == null ? "" : Request.Form["cc_number"].ToString();
                datosLog += ", cc_number:" + cc_number;
                cc_holder = Request.Form["cc_holder"] == null ? "" : Request.Form["cc_holder"].ToString();
                datosLog += ", cc_holder:" + cc_holder;
                error_code_bank = Request.Form["error_code_bank"] == null ? "" : Request.Form["error_code_bank"].ToString();
                datosLog += ", error_code_bank:" + error_code_bank;
                billing_country = Request.Form["billing_country"] == null ? "" : Request.Form["billing_country"].ToString();
                datosLog += ", billing_country:" + billing_country;
                bank_referenced_name = Request.Form["bank_referenced_name"] == null ? "" : Request.Form["bank_referenced_name"].ToString();
                datosLog += ", bank_referenced_name:" + bank_referenced_name;
                description = Request.Form["description"] == null ? "" : Request.Form["description"].ToString();
                datosLog += ", description:" + description;
                administrative_fee_tax = Request.Form["administrative_fee_tax"] == null ? "" : Request.Form["administrative_fee_tax"].ToString();
                datosLog += ", administrative_fee_tax:" + administrative_fee_tax;
                value = Request.Form["value"] == null ? "" : Request.Form["value"].ToString();
                datosLog += ", value:" + value;
                administrative_fee = Request.Form["administrative_fee"] == null ? "" : Request.Form["administrative_fee"].ToString();
                datosLog += ", administrative_fee:" + administrative_fee;
                payment_method_type = Request.Form["payment_method_type"] == null ? "" : Request.Form["payment_method_type"].ToString();
                datosLog += ", payment_method_type:" + payment_method_type;
                office_phone = Request.Form["office_phone"] == null ? "" : Request.Form["office_phone"].ToString();
                datosLog += ", office_phone:" + office_phone;
                email_buyer = Request.Form["email_buyer"] == null ? "" : Request.Form["email_buyer"].ToString();
                datosLog += ", email_buyer:" + email_buyer;
                response_message_pol = Request.Form["response_message_pol"] == null ? "" : Request.Form["response_message_pol"].ToString();
                datosLog += ", response_message_pol:" + response_message_pol;
                error_message_bank = Request.Form["error_message_bank"] == null ? "" : Request.Form["error_message_bank"].ToString();
                datosLog += ", error_message_bank:" + error_message_bank;
                shipping_city = Request.Form["shipping_city"] == null ? "" : Request.Form["shipping_city"].ToString();
                datosLog += ", shipping_city:" + shipping_city;
                transaction_id = Request.Form["transaction_id"] == null ? "" : Request.Form["transaction_id"].ToString();
                datosLog += ", transaction_id:" + transaction_id;
                sign = Request.Form["sign"] == null ? "" : Request.Form["sign"].ToString();
                datosLog += ", sign:" + sign;
                tax = Request.Form["tax"] == null ? "" : Request.Form["tax"].ToString();
                datosLog += ", tax:" + tax;
                payment_method = Request.Form["payment_method"] == null ? "" : Request.Form["payment_method"].ToString();
                datosLog += ", payment_method:" + payment_method;
                billing_address = Request.Form["billing_address"] == null ? "" : Request.Form["billing_address"].ToString();
                datosLog += ", billing_address:" + billing_address;
                payment_method_name = Request.Form["payment_method_name"] == null ? "" : Request.Form["payment_method_name"].ToString();
                datosLog += ", payment_method_name:" + payment_method_name;
                pse_bank = Request.Form["pse_bank"] == null ? "" : Request.Form["pse_bank"].ToString();
                datosLog += ", pse_bank:" + pse_bank;
                state_pol = Request.Form["state_pol"] == null ? "" : Request.Form["state_pol"].ToString();
                datosLog += ", state_pol:" + state_pol;
                date = Request.Form["date"] == null ? "" : Request.Form["date"].ToString();
                datosLog += ", date:" + date;
                nickname_buyer = Request.Form["nickname_buyer"] == null ? "" : Request.Form["nickname_buyer"].ToString();
                datosLog += ", nickname_buyer:" + nickname_buyer;
                reference_pol = Request.Form["reference_pol"] == null ? "" : Request.Form["reference_pol"].ToString();
                datosLog += ", reference_pol:" + reference_pol;
                currency = Request.Form["currency"] == null ? "" : Request.Form["currency"].ToString();
                datosLog += ", currency:" + currency;
                risk = Request.Form["risk"] == null ? "" : Request.Form["risk"].ToString();
                datosLog += ", risk:" + risk;
                shipping_address = Request.Form["shipping_address"] == null ? "" : Request.Form["shipping_address"].ToString();
                datosLog += ", shipping_address:" + shipping_address;
                bank_id = Request.Form["bank_id"] == null ? "" : Request.Form["bank_id"].ToString();
                datosLog += ", bank_id:" + bank_id;
                payment_request_state = Request.Form["payment_request_state"] == null ? "" : Request.Form["payment_request_state"].ToString();
                datosLog += ", payment_request_state:" + payment_request_state;
                // customer_number is also written as clientID in the failure records here and in
                // processResponse.
                customer_number = Request.Form["customer_number"] == null ? "" : Request.Form["customer_number"].ToString();
                datosLog += ", customer_number:" + customer_number;
                administrative_fee_base = Request.Form["administrative_fee_base"] == null ? "" : Request.Form["administrative_fee_base"].ToString();
                datosLog += ", administrative_fee_base:" + administrative_fee_base;
                attempts = Request.Form["attempts"] == null ? "" : Request.Form["attempts"].ToString();
                datosLog += ", attempts:" + attempts;
                merchant_id = Request.Form["merchant_id"] == null ? "" : Request.Form["merchant_id"].ToString();
                datosLog += ", merchant_id:" + merchant_id;
                exchange_rate = Request.Form["exchange_rate"] == null ? "" : Request.Form["exchange_rate"].ToString();
                datosLog += ", exchange_rate:" + exchange_rate;
                shipping_country = Request.Form["shipping_country"] == null ? "" : Request.Form["shipping_country"].ToString();
                datosLog += ", shipping_country:" + shipping_country;
                installments_number = Request.Form["installments_number"] == null ? "" : Request.Form["installments_number"].ToString();
                datosLog += ", installments_number:" + installments_number;
                franchise = Request.Form["franchise"] == null ? "" : Request.Form["franchise"].ToString();
                datosLog += ", franchise:" + franchise;
                payment_method_id = Request.Form["payment_method_id"] == null ? "" : Request.Form["payment_method_id"].ToString();
                datosLog += ", payment_method_id:" + payment_method_id;
                extra1 = Request.Form["extra1"] == null ? "" : Request.Form["extra1"].ToString();
                datosLog += ", extra1:" + extra1;
                extra2 = Request.Form["extra2"] == null ? "" : Request.Form["extra2"].ToString();
                datosLog += ", extra2:" + extra2;
                antifraudMerchantId = Request.Form["antifraudMerchantId"] == null ? "" : Request.Form["antifraudMerchantId"].ToString();
                datosLog += ", antifraudMerchantId:" + antifraudMerchantId;
                extra3 = Request.Form["extra3"] == null ? "" : Request.Form["extra3"].ToString();
                datosLog += ", extra3:" + extra3;
                nickname_seller = Request.Form["nickname_seller"] == null ? "" : Request.Form["nickname_seller"].ToString();
                datosLog += ", nickname_seller:" + nickname_seller;
                ip = Request.Form["ip"] == null ? "" : Request.Form["ip"].ToString();
                datosLog += ", ip:" + ip;
                airline_code = Request.Form["airline_code"] == null ? "" : Request.Form["airline_code"].ToString();
                datosLog += ", airline_code:" + airline_code;
                billing_city = Request.Form["billing_city"] == null ? "" : Request.Form["billing_city"].ToString();
                datosLog += ", billing_city:" + billing_city;
                pse_reference1 = Request.Form["pse_reference1"] == null ? "" : Request.Form["pse_reference1"].ToString();
                datosLog += ", pse_reference1:" + pse_reference1;
                // reference_sale is the value processResponse later uses to look up the stored
                // transaction and to query the gateway service.
                reference_sale = Request.Form["reference_sale"] == null ? "" : Request.Form["reference_sale"].ToString();
                datosLog += ", reference_sale:" + reference_sale;
                pse_reference3 = Request.Form["pse_reference3"] == null ? "" : Request.Form["pse_reference3"].ToString();
                datosLog += ", pse_reference3:" + pse_reference3;
                pse_reference2 = Request.Form["pse_reference2"] == null ? "" : Request.Form["pse_reference2"].ToString();
                datosLog += ", pse_reference2:" + pse_reference2;
                // The ids are read only after all fields are collected. A missing id (ToString on
                // null throws) or a non-numeric one (Convert.ToInt32 throws) still leaves the full
                // dump for the failure log, with the id logged as null.
                cdgimnasio = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["id"].ToString());
                // processTransaction reads these two query values again by itself; this copy only
                // feeds the gateway lookup and the failure log.
                idBranch = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["idBranch"].ToString());
                //procesos que se deben realizar cuando se pierde la comunicacion de aprobacion de transaccion
                Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
                // Finds the gateway configured for the gym. A gym without one stops at the
                // exception below, so the raw post is never stored.
                NorriVo.Core.DAL.PaymentGateway paymentGateway = new NorriVo.Core.DAL.PaymentGateway();
                paymentGateway = funciones.getPaymenGatewayCodeByGym(Convert.ToInt32(cdgimnasio));
                if (null == paymentGateway)
                {
                    throw new Exception("No se encontro pasarela asociada al gimnasio");
                }
                // Saved before processTransaction so that any later failure on this thread is
                // logged with the gateway id and name.
                paymentGatewayID = paymentGateway.PaymentGatewayID;
                paymentGatewayName = paymentGateway.Name;
                // processTransaction returns as soon as the raw post is stored and the background
                // task is queued. Exceptions from the delayed processing therefore never reach the
                // catch below; only failures in storing the post do.
                processTransaction(Variable,
                    response_code_pol,
                    phone,
                    additional_value,
                    test,
                    transaction_date,
                    cc_number,
                    cc_holder,
                    error_code_bank,
                    billing_country,
                    bank_referenced_name,
                    description,
                    administrative_fee_tax,
                    value,
                    administrative_fee,
                    payment_method_type,
                    office_phone,
                    email_buyer,
                    response_message_pol,
                    error_message_bank,
                    shipping_city,
                    transaction_id,
                    sign,
                    tax,
                    payment_method,
                    billing_address,
                    payment_method_name,
                    pse_bank,
                    state_pol,
                    date,
                    nickname_buyer,
                    reference_pol,
                    currency,
                    risk,
                    shipping_address,
                    bank_id,
                    payment_request_state,
                    customer_number,
                    administrative_fee_base,
                    attempts,
                    merchant_id,
                    exchange_rate,
                    shipping_country,
                    installments_number,
                    franchise,
                    payment_method_id,
                    extra1,
                    extra2,
                    antifraudMerchantId,
                    extra3,
                    nickname_seller,
                    ip,
                    airline_code,
                    billing_city,
                    pse_reference1,
                    reference_sale,
                    pse_reference3,
                    pse_reference2,
                    datosLog,
                    paymentGatewayID,
                    paymentGatewayName);
            }

        }
        catch (Exception ex)
        {

            // Builds the failure record from whatever locals were set before the exception.
            // Depending on how far Page_Load got, the ids may be null and the gateway values
            // empty.
            NorriVo.Core.BLL.LogFailedResponseTransactionBll logFailedResponseBll = new NorriVo.Core.BLL.LogFailedResponseTransactionBll();
            NorriVo.Core.Entidades.eLogFailedResponseTransaction logFailedResponse = new NorriVo.Core.Entidades.eLogFailedResponseTransaction();
            logFailedResponse.cdgimnasio = cdgimnasio;
            logFailedResponse.branchID = idBranch;
            logFailedResponse.clientID = customer_number;
            logFailedResponse.dataReceived = datosLog;
            logFailedResponse.date = DateTime.Now;
            logFailedResponse.description = ex.Message;
            logFailedResponse.paymenGatewayID = paymentGatewayID;
            logFailedResponse.paymentGatewayName = paymentGatewayName;

            // insertLog returns an entity that replaces the local one, and that returned entity is
            // what gets mailed.
            logFailedResponse = logFailedResponseBll.insertLog(logFailedResponse);

            Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
            // Mails the stored failure. An exception thrown by insertLog or by this call is not
            // caught and leaves Page_Load.
            funciones.sendMailFailedPaymentGatewayPost(logFailedResponse);
        }
    }

    /// <summary>
    /// metodo de procesamiento de validacion de la transaccion.
    /// el procesamiento se realiza en un hilo paralelo por un tema de postergar la generacion de errores en la pasarela PayU
    /// </summary>
    public void processTransaction(
    string Variable,
    string response_code_pol,
    string phone,
    string additional_value,
    string test,
    string transaction_date,
    string cc_number,
    string cc_holder,
    string error_code_bank,
    string billing_country,
    string bank_referenced_name,
    string description,
    string administrative_fee_tax,
    string value,
    string administrative_fee,
    string payment_method_type,
    string office_phone,
    string email_buyer,
    string response_message_pol,
    string error_message_bank,
    string shipping_city,
    string transaction_id,
    string sign,
    string tax,
    string payment_method,
    string billing_address,
    string payment_method_name,
    string pse_bank,
    string state_pol,
    string date,
    string nickname_buyer,
    string reference_pol,
    string currency,
    string risk,
    string shipping_address,
    string bank_id,
    string payment_request_state,
    string customer_number,
    string administrative_fee_base,
    string attempts,
    string merchant_id,
    string exchange_rate,
    string shipping_country,
    string installments_number,
    string franchise,
    string payment_method_id,
    string extra1,
    string extra2,
    string antifraudMerchantId,
    string extra3,
    string nickname_seller,
    string ip,
    string airline_code,
    string billing_city,
    string pse_reference1,
    string reference_sale,
    string pse_reference3,
    string pse_reference2,
    string dataReceived,
    int?
        paymentGatewayID,
    string paymentGatewayName

    )
    {
        // Parses the gym and branch ids as plain ints, resolves the error folder and stores the
        // raw post synchronously, then queues processResponse. Everything that depends on the
        // current request is evaluated here on the request thread and passed to the task as
        // arguments.
        try
        {
            //datos de cliente
            int cdgimnasio = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["id"].ToString());
            // These parse the same query values Page_Load already converted, so they succeed
            // whenever Page_Load got this far.
            int sucursal = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["idBranch"].ToString());


            // MapPath resolves "Errores" against the current request. The resulting path is later
            // given to the dLogs constructor in saveTransactionPending.
            string rutaErorres = HttpContext.Current.Server.MapPath("Errores");


            // One LogPostPAYU row keeps every posted field verbatim as a string, plus the receive
            // time and the gym and branch ids.
            NorriVo.Core.DAL.LogPostPAYU logObj = new NorriVo.Core.DAL.LogPostPAYU();
            NorriVo.Core.BLL.LogPostPAYUBll logBll = new NorriVo.Core.BLL.LogPostPAYUBll();

            logObj.Variable = Variable;
            logObj.Additional_value = additional_value;
            logObj.Administrative_fee = administrative_fee;
            logObj.Administrative_fee_base = administrative_fee_base;
            logObj.Administrative_fee_tax = administrative_fee_tax;
            logObj.Airline_code = airline_code;
            logObj.AntifraudMerchantId = antifraudMerchantId;
            logObj.Attempts = attempts;
            logObj.Bank_id = bank_id;
            logObj.Bank_referenced_name = bank_referenced_name;
            logObj.Billing_address = billing_address;
            logObj.Billing_city = billing_city;
            logObj.Billing_country = billing_country;
            logObj.Cc_holder = cc_holder;
            logObj.Cc_number = cc_number;
            logObj.Currency = currency;
            logObj.Customer_number = customer_number;
            logObj.Date = date;
            logObj.Description = description;
            logObj.Email_buyer = email_buyer;
            logObj.Error_code_bank = error_code_bank;
            logObj.Error_message_bank = error_message_bank;
            logObj.Exchange_rate = exchange_rate;
            logObj.Extra1 = extra1;
            logObj.Extra2 = extra2;
            logObj.Extra3 = extra3;
            // Fecha is the server's local time when the post was handled, not a value from the
            // gateway.
            logObj.Fecha = DateTime.Now;
            logObj.Franchise = franchise;
            logObj.Installments_number = installments_number;
            logObj.Ip = ip;
            logObj.Merchant_id = merchant_id;
            logObj.Nickname_buyer = nickname_buyer;
            logObj.Nickname_seller = nickname_seller;
            logObj.Office_phone = office_phone;
            logObj.Payment_method = payment_method;
            logObj.Payment_method_id = payment_method_id;
            logObj.Payment_method_name = payment_method_name;
            logObj.Payment_method_type = payment_method_type;
            logObj.Payment_request_state = payment_request_state;
            logObj.Phone = phone;
            logObj.Pse_bank = pse_bank;
            logObj.Pse_reference1 = pse_reference1;
            logObj.Pse_reference2 = pse_reference2;
            logObj.Pse_reference3 = pse_reference3;
            logObj.Reference_pol = reference_pol;
            logObj.Reference_sale = reference_sale;
            logObj.Response_code_pol = response_code_pol;
            logObj.Response_message_pol = response_message_pol;
            logObj.Risk = risk;
            logObj.Shipping_address = shipping_address;
            logObj.Shipping_city = shipping_city;
            logObj.Shipping_country = shipping_country;
            logObj.Sign = sign;
            logObj.State_pol = state_pol;
            logObj.Tax = tax;
            logObj.Test = test;
            logObj.Transaction_date = transaction_date;
            logObj.Transaction_id = transaction_id;
            logObj.Value = value;
            logObj.Variable = Variable;
            // cdgimnasio and SucursalID come from the query string, not from the posted fields.
            logObj.cdgimnasio = cdgimnasio;
            logObj.SucursalID = sucursal;

            // The insert runs before the task is queued, so the raw post is kept even if the
            // delayed processing fails. If the insert throws, the exception reaches Page_Load and
            // no task is started.
            logBll.insert(logObj);
            // Task.Run queues processResponse on the thread pool and the returned task is not
            // awaited, so the page answers without waiting for the 20-second delay. logObj is
            // captured and shared with the task.
            System.Threading.Tasks.Task.Run(() =>
            processResponse(logObj, cdgimnasio, sucursal, rutaErorres, customer_number, dataReceived, paymentGatewayID, paymentGatewayName));
        }
        catch (Exception ex)
        {
            // Rethrows to Page_Load, which logs and mails the failure.
            throw ex;
        }
    }

    /// <summary>
    /// Runs on the background task and handles its own errors, because no caller observes the task.
    /// Every failure here is logged and mailed together with the dump Page_Load captured.
    /// </summary>
    private void processResponse(
         NorriVo.Core.DAL.LogPostPAYU log,
         int cdgimnasio,
         int sucursal,
         string rutaErorres,
         string customer_number,
         string dataReceived,
         int?
            paymentGatewayID,
         string paymentGatewayName)
    {
        try
        {

            //retardo de 20 segundos para esperar la consulta de transaccion definitiva por parte de PAYU
            System.Threading.Thread.Sleep(20000);

            //consulta si la transaccion existe en la BD actual, si no existe procede a consultar la transaccion en PAYU.
            NorriVo.Core.DAL.PEL_Transaccion tran = new NorriVo.Core.DAL.PEL_Transaccion();
            // Get searches by the posted reference_sale and the gym. When a row already exists,
            // nothing more happens, so a transaction stored during the wait is not created twice.
            NorriVo.Core.BLL.PEL_TransaccionesBll transBll = new NorriVo.Core.BLL.PEL_TransaccionesBll();
            tran = transBll.Get(log.Reference_sale, cdgimnasio);
            // si la transaccion no existe, se procede a crearla
            if (null == tran)
            {
                // Reached only when no row exists. The log object supplies the reference; the rest
                // comes from the gateway query.
                createTransaction(log, cdgimnasio, sucursal, rutaErorres);
            }
        }
        catch (Exception ex)
        {


            // Same failure record as in Page_Load, but here the ids are always set because they
            // were parsed before the task started.
            NorriVo.Core.BLL.LogFailedResponseTransactionBll logFailedResponseBll = new NorriVo.Core.BLL.LogFailedResponseTransactionBll();
            NorriVo.Core.Entidades.eLogFailedResponseTransaction logFailedResponse = new NorriVo.Core.Entidades.eLogFailedResponseTransaction();
            logFailedResponse.cdgimnasio = cdgimnasio;
            logFailedResponse.branchID = sucursal;
            logFailedResponse.clientID = customer_number;
            logFailedResponse.dataReceived = dataReceived;
            logFailedResponse.date = DateTime.Now;
            logFailedResponse.description = ex.Message;
            logFailedResponse.paymenGatewayID = paymentGatewayID;
            logFailedResponse.paymentGatewayName = paymentGatewayName;

            // As in Page_Load, the entity returned by insertLog is the one passed to the mail
            // call.
            logFailedResponse = logFailedResponseBll.insertLog(logFailedResponse);

            Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
            funciones.sendMailFailedPaymentGatewayPost(logFailedResponse);
        }
    }

    /// <summary>
    /// Passes the posted reference_sale, the gym, the branch and the error folder to
    /// processTransactionApproved, and rethrows any exception to processResponse's catch.
    /// </summary>
    private void createTransaction(NorriVo.Core.DAL.LogPostPAYU log, int cdgimnasio, int sucursal, string rutaErorres)
    {
        try
        {

            //aqui se procede al almacenamiento de la transaccion y sus respectivos estados.
            //Servicio de consulta a PayU
            processTransactionApproved(cdgimnasio
            , sucursal
            , log.Reference_sale
            , rutaErorres
           );
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// procesamiento de transaccion
    /// </summary>
    private void processTransactionApproved(
        int cdgimnasio,
        int sucursal,
        string reference,
        string rutaErorres)
    {

        // Asks the gateway service for the transaction behind the reference, reads the custom
        // fields it carries to decide how to rebuild the payment data, and ends by inserting a
        // pending transaction. Any missing piece throws, and the exception reaches
        // processResponse's catch.
        try
        {
            // The service implementation is always the PAYU class, whichever gateway Page_Load
            // resolved for the gym.
            Solnotra.NorriVo.AppCode.PaymentGateway_.IPaymentGateway PaymentGatewayService = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
            Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay transInfo = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay();
            // getTransactionLost receives the gym, the reference and the branch, and its answer
            // decides everything below.
            transInfo = PaymentGatewayService.getTransactionLost(cdgimnasio, reference, sucursal);
            Solnotra.NorriVo.AppCode.Pagos.DatosPago datosPago = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();

            // A null answer, an answer without payment data and an answer without request fields
            // all end in the exception at the final else.
            if (null != transInfo && null != transInfo.payment && null != transInfo.request.fields)
            {
                int requestId = transInfo.requestId;
                // The string form of the request id is the one stored later as strTransactionId.
                string requestIdString = transInfo.requestId_String;
                int idBranch = 0;
                int idPlan = 0;
                string typeCompra = "";
                string referencia = "";
                string subscripcion = "";
                int cobroID = 0;

                // Scans the request fields once. When a keyword appears more than once, the last
                // value wins; a null value becomes "" or 0.
                foreach (Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.processorFieldsPlaceToPay item in transInfo.request.fields)
                {
                    if (item.keyword == "resource")
                    {
                        // Only the resource value is trimmed, so "WEB " still matches the WEB
                        // branch below.
                        typeCompra = item.value != null ? item.value.Trim().ToString() : "";
                    }
                    if (item.keyword == "branch")
                    {
                        // Convert.ToInt32 throws on non-numeric text, which stops the whole
                        // processing for this post.
                        idBranch = Convert.ToInt32(item.value == null ? "0" : item.value);
                    }
                    if (item.keyword == "plan")
                    {
                        idPlan = Convert.ToInt32(item.value == null ? "0" : item.value);
                    }
                    if (item.keyword == "identifi")
                    {
                        referencia = item.value != null ? item.value.ToString() : "";
                    }
                    if (item.keyword == "subscripcion")
                    {
                        subscripcion = item.value != null ? item.value.ToString() : "";
                    }
                    if (item.keyword == "cobroID")
                    {
                        // cobroID is used only for PEL purchases, where it selects the recurring
                        // charge.
                        cobroID = Convert.ToInt32(item.value != null ? item.value.ToString() : "0");
                    }
                }
                // WEB rebuilds the payment from a stored detail whose reference is the
                // subscripcion field, and PEL rebuilds it from a recurring charge. Any other
                // resource, including a missing one, throws.
                if (typeCompra == "WEB")
                {
                    // An empty subscripcion throws, with the reference and gym in the message.
                    if (subscripcion == "")
                    {
                        throw new Exception("subscripción vacia  para la transaccion referencia:" + reference + "cdgimnasio:" + cdgimnasio);
                    }
                    NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
                    NorriVo.Core.DAL.PEL_Transaccion transaccion = new NorriVo.Core.DAL.PEL_Transaccion();
                    NorriVo.Core.BLL.PEL_TransaccionesBll pelTransaccionBll = new NorriVo.Core.BLL.PEL_TransaccionesBll();
                    datosPago = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();
                    // Both lookups use the subscripcion reference, not the posted one. The detail
                    // supplies amounts, dates and plan; the transaction supplies token, cookie and
                    // session.
                    transaccionDetalle = pelTransaccionBll.GetTransactionDetalleByReferencia(subscripcion, cdgimnasio);
                    transaccion = pelTransaccionBll.GetTransactionByReferenciaused(subscripcion, cdgimnasio);
                    //Si el detalle existe, entones asigna los valores.
                    if (transaccionDetalle != null)
                    {
                        datosPago.cdgimnasio = cdgimnasio;
                        // The new pending row carries the posted reference while copying the
                        // subscription's amounts and plan.
                        datosPago.reference = reference;
                        datosPago.idBranch = transaccionDetalle.det_intIdSucursal;
                        // The value 2 makes saveTransactionPending label the payment RECURRENTE
                        // and choose the commerce data for that payment method.
                        datosPago.automaticDebit = 2;
                        datosPago.value_CI = transaccionDetalle.det_dcmValor_CI;
                        datosPago.value_SI = transaccionDetalle.det_dcmValor_SI;
                        datosPago.valueAdi_CI = transaccionDetalle.det_dcmValorAdi_CI;
                        datosPago.valueAdi_SI = transaccionDetalle.det_dcmValorAdi_SI;
                        datosPago.initDate = transaccionDetalle.det_dtmFechaInicio;
                        datosPago.idPlan = transaccionDetalle.det_intIdPlan;
                        datosPago.referredCode = transaccionDetalle.det_strCodigoReferido;
                        datosPago.aggreementCode = transaccionDetalle.det_strCodigoConvenio;
                        datosPago.idClient = transaccionDetalle.det_strIdentificacion;
                        datosPago.namePLan = transaccionDetalle.det_strNombrePlan;
                        datosPago.nameBranch = transaccionDetalle.det_strNombreSucursal;
                        // The description comes from the gateway's payment data, not from the
                        // stored detail.
                        datosPago.description = transInfo.request.payment.description;
                        datosPago.token = transaccion.tran_strTokenUtilizado;
                        // Null admin cashing values become 0. Fractional amounts are turned into
                        // whole numbers by Convert.ToInt32, which rounds halves to even, so 2.5
                        // gives 2 and 3.5 gives 4.
                        datosPago.cashingAdminId = transaccionDetalle.det_intAdminCashingId == null ? 0 : Convert.ToInt32(transaccionDetalle.det_intAdminCashingId);
                        datosPago.cashingAdminCI = transaccionDetalle.det_dcmValorAdmin_CI == null ? 0 : Convert.ToInt32(transaccionDetalle.det_dcmValorAdmin_CI);
                        datosPago.cashingAdminSI = transaccionDetalle.det_dcmValorAdmin_SI == null ? 0 : Convert.ToInt32(transaccionDetalle.det_dcmValorAdmin_SI);
                        // A null cookie or session becomes an empty string.
                        datosPago.cokie = transaccion.cokie == null ? "" : transaccion.cokie;
                        datosPago.sessionID = transaccion.sessionID == null ? "" : transaccion.sessionID;
                    }
                    else
                    {
                        // When no detail exists for the subscripcion reference, processing ends
                        // with this exception.
                        throw new Exception("No se encontro transaccion de subcripcion" + subscripcion);
                    }
                }
                else if (typeCompra == "PEL")
                {
                    datosPago = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();
                    // Referred and agreement codes are left empty, and the description is fixed
                    // for token payments.
                    datosPago = asignarDatosPel(cobroID, cdgimnasio, reference, "", "", "PEL-Pago por token");
                }
                else
                {
                    throw new Exception("Recurso no valido");
                }
                //como no existe la transaccion en la BD, quiere decir que se debe de almacenar primero en la BD
                //se procede a guardar la transaccion en pendiente
                saveTransactionPending(
                requestIdString,
                datosPago

                , rutaErorres);
            }
            else
            {
                // A null or incomplete gateway answer throws with the reference in the message, so
                // processResponse logs it.
                throw new Exception("Respuesta null ref:" + reference);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Inserts a transaction header and its detail in state PENDIENTE, using the commerce
    /// credentials configured for the gym, branch and payment method. Returns true when the insert
    /// succeeds; every other outcome throws.
    /// </summary>
    private bool saveTransactionPending(
        string requestID,
        Solnotra.NorriVo.AppCode.Pagos.DatosPago dp
        , string rutaErorres)
    {
        try
        {
            string tipopago = "";
            // The values 1, 2 and 3 map to the three payment-type labels; any other value leaves
            // tipopago empty. Both callers' paths set 2, so rows created here are RECURRENTE.
            switch (dp.automaticDebit)
            {
                case 1:
                    tipopago = "UNICO";
                    break;
                case 2:
                    tipopago = "RECURRENTE";
                    break;
                case 3:
                    tipopago = "DEBITO A TU CUENTA";
                    break;
            }
            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
            // Error writer bound to the folder resolved on the request thread. It is used only
            // when the payment log insert fails.
            Errores.dLogs logTransaccion = new Errores.dLogs(rutaErorres);
            NorriVo.Core.BLL.DataCommerceBll dataCommerceBll = new NorriVo.Core.BLL.DataCommerceBll();
            NorriVo.Core.Entidades.eDataCommerce dataCommerce = new NorriVo.Core.Entidades.eDataCommerce();

            // The lookup uses the branch from the payment data, which for WEB comes from the
            // stored detail and for PEL from the recurring charge.
            dataCommerce = dataCommerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            //Creando la transaccion.
            NorriVo.Core.DAL.PEL_Transaccion transaccion = new NorriVo.Core.DAL.PEL_Transaccion();
            transaccion.cdgimnasio = dp.cdgimnasio;
            // New rows start unused and in state PENDIENTE. The gateway result fields below
            // (authorization, franchise, bank, reason, currency) start empty.
            transaccion.tran_bitUsada = false;
            transaccion.tran_dtmFecha = System.DateTime.Now;
            transaccion.tran_intTransactionId = 1;
            // The gateway's own request id is kept as text here.
            transaccion.strTransactionId = requestID.ToString();
            transaccion.tran_modificado = 1;
            transaccion.tran_strEstado = "PENDIENTE";
            transaccion.tran_strReferencia = dp.reference;
            transaccion.tran_strTipoPago = tipopago;
            // Identifier, transactional key, merchant and account all come from the commerce
            // record. If getByGymBranchPaymentMethod returns null, these reads throw and no row is
            // created.
            transaccion.tran_Identificador = dataCommerce.identifier;
            transaccion.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            transaccion.tran_LlaveMD5 = "";
            transaccion.MerchantID = dataCommerce.merchantID;
            transaccion.AccountID = dataCommerce.accountID;
            transaccion.PaymentMethodID = dp.automaticDebit;
            transaccion.tran_strAutorizacion_CUS = "";
            transaccion.tran_strCodigoFranquicia = "";
            transaccion.tran_strMedioPago = "";
            transaccion.tran_strNombreBanco = "";
            transaccion.tran_strReasonCode = "";
            transaccion.tran_strReasonText = "";
            transaccion.tran_strTipoMoneda = "";
            transaccion.tran_strTokenUtilizado = dp.token;
            // Resolves the gym's gateway again; a gym without one throws here.
            transaccion.tran_PaymentGatewayId = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;
            transaccion.cokie = "";
            transaccion.sessionID = "";

            //creando el detalle de la transaccion
            NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
            transaccionDetalle.cdgimnasio = dp.cdgimnasio;
            // The amounts, start date, plan and branch are copied unchanged from the payment data.
            transaccionDetalle.det_dcmValor_CI = dp.value_CI;
            transaccionDetalle.det_dcmValor_SI = dp.value_SI;
            transaccionDetalle.det_dcmValorAdi_CI = dp.valueAdi_CI;
            transaccionDetalle.det_dcmValorAdi_SI = dp.valueAdi_SI;
            transaccionDetalle.det_dtmFechaInicio = dp.initDate;
            transaccionDetalle.det_intIdPlan = dp.idPlan;
            transaccionDetalle.det_intIdSucursal = dp.idBranch;
            transaccionDetalle.det_modificado = 1;
            transaccionDetalle.det_strCodigoReferido = dp.referredCode;
            transaccionDetalle.det_strCodigoConvenio = dp.aggreementCode;
            // The trimmed value decides how the identification is stored: if IsNumeric accepts it,
            // for example "12345", it is kept as is. Otherwise, for example "AB12", it is looked
            // up as an identification string in the gym.
            if (fun.IsNumeric(dp.idClient.Trim()))//si el valor de idClient es numerico, se usa directamente como identificacion.
            {
                transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                //si el valor de idClient no es numerico se busca el cliente por su identificacion.
                NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();
                NorriVo.Core.BLL.ClientesBll clienteBLL = new NorriVo.Core.BLL.ClientesBll();
                // When the lookup finds a client, its stored identification replaces the input;
                // otherwise the trimmed input is kept.
                cliente = clienteBLL.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cliente != null)
                {
                    transaccionDetalle.det_strIdentificacion = cliente.cli_identifi.ToString().Trim();
                }
                else
                {
                    //si no existe el cliente y el valor es diferente entonces lo dejo con el valor.
                    transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            // The membership identification is always stored empty.
            transaccionDetalle.det_strIdentificacionMemb = "";
            transaccionDetalle.det_strNombrePlan = dp.namePLan;
            transaccionDetalle.det_strNombreSucursal = dp.nameBranch;
            // The payment description is stored as the detail's purchase type.
            transaccionDetalle.det_strTipoCompra = dp.description;
            // The detail points back to the header through the same reference.
            transaccionDetalle.FK_strReferencia = dp.reference;
            transaccionDetalle.det_intAdminCashingId = dp.cashingAdminId;
            transaccionDetalle.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            transaccionDetalle.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            NorriVo.Core.BLL.PEL_TransaccionesBll tran = new NorriVo.Core.BLL.PEL_TransaccionesBll();
            // InsertTransaction writes the header and the detail together and reports success as a
            // bool.
            if (tran.InsertTransaction(transaccion, transaccionDetalle))
            {
                NorriVo.Core.BLL.LogPagosBll logPagoBLL = new NorriVo.Core.BLL.LogPagosBll();
                // A payment log insert that does not return 1 is only written to the error file.
                // The method still returns true because the transaction itself was stored.
                if (logPagoBLL.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio) != 1)
                {
                    logTransaccion.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                }
                //transacción correctamente guardada.

                return true;
            }
            else
            {
                //transacción no se almacenó exitosamente en nuestro sistema
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + transaccion.tran_strReferencia);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Metodo que añade unos datos a un objeto datos pago a partir de los datos almacenados en la tabla de cobros recurrentes según el id
    /// </summary>
    /// <param name="cobroID">id de la tabla PEL_cobros sobre la cual se va a regenerar el pago</param>
    /// <param name="cdgimnasio">cdgimnasio modificado segun regeneracion (si no hubo cambio de cdgimnasio, corresponden a la que estaba registrado para debitar previamente</param>
    private Solnotra.NorriVo.AppCode.Pagos.DatosPago asignarDatosPel(int cobroID, int cdgimnasio, string reference, string codeReferred, string codeAggrement, string description)
    {
        // Rebuilds payment data for a recurring charge. It loads the charge, plan, branch, the
        // client's last plan, the client and the token, recalculates the amounts, and sets the
        // start date from the last plan's due date. Any missing record throws through the Get
        // helpers below.
        try
        {
            NorriVo.Core.DAL.PEL_CobrosRecurrentes cobroRecurrenteObj = new NorriVo.Core.DAL.PEL_CobrosRecurrentes();
            NorriVo.Core.BLL.PEL_CobrosRecurrentesBll cobroRecurrenteBLL = new NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();

            Solnotra.NorriVo.AppCode.Pagos.DatosPago dp = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();
            // A charge id with no matching row ends in the exception at the else branch.
            cobroRecurrenteObj = cobroRecurrenteBLL.GetCobroByid(cobroID);
            if (cobroRecurrenteObj != null)
            {
                int numplan = cobroRecurrenteObj.cr_intIdPlan;
                int sucursal = cobroRecurrenteObj.cr_intIdSucursal;
                NorriVo.Core.DAL.gim_planes planObj = new NorriVo.Core.DAL.gim_planes();
                // Plan and branch are looked up in the gym passed in, using the ids stored on the
                // charge.
                planObj = GetPlan(numplan, cdgimnasio);
                NorriVo.Core.DAL.gim_sucursales sucursalObj = new NorriVo.Core.DAL.gim_sucursales();
                sucursalObj = GetSucursal(sucursal, cdgimnasio);
                NorriVo.Core.DAL.gim_planes_usuario ultimoPlan = new NorriVo.Core.DAL.gim_planes_usuario();
                // The last plan supplies both the branch used for pricing and the due date that
                // sets the new start date.
                ultimoPlan = GetUltimoPlan(cobroRecurrenteObj.cr_strIdentificacion, cdgimnasio);
                NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();
                cliente = GetCliente(cobroRecurrenteObj.cr_strIdentificacion, cdgimnasio);
                NorriVo.Core.DAL.PEL_Tokens token = new NorriVo.Core.DAL.PEL_Tokens();
                // Throws when no token matches the charge's token id, identification and gym
                // together, so a charge without a matching token stops here.
                token = GetToken(cobroRecurrenteObj.FK_strTokenUtilizado, cdgimnasio, cobroRecurrenteObj.cr_strIdentificacion);

                System.Collections.Generic.List<decimal> valorPlan = new System.Collections.Generic.List<decimal>();
                Solnotra.NorriVo.AppCode.Pagos.DatosPago pago = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();

                //procesarCliente cliente
                NorriVo.Core.DAL.gim_clientes clie = new NorriVo.Core.DAL.gim_clientes();
                NorriVo.Core.BLL.ClientesBll cliBLL = new NorriVo.Core.BLL.ClientesBll();

                //procesarCliente cliente
                clie = cliBLL.GetClienteByIdentificacionYGym(cobroRecurrenteObj.cr_strIdentificacion, cdgimnasio);

                int subGrupo = 0;
                if (clie != null)
                {
                    // A client with a null subgroup counts as subgroup 0.
                    subGrupo = clie.cli_intcodigo_subgrupo ?? 0;
                }
                // A non-zero subgroup selects the discounted calculation. Both calls price the
                // plan for the branch of the client's last plan.
                if (subGrupo != 0)
                {
                    valorPlan = pago.calcularValoresConDescuento(planObj.pla_codigo, ultimoPlan.plusu_sucursal, 0, subGrupo, cdgimnasio, clie.cli_identifi);
                }
                else
                {
                    valorPlan = pago.calcularValores(planObj.pla_codigo, ultimoPlan.plusu_sucursal, 0, cdgimnasio, clie.cli_identifi);
                }
                // A null price list stops the charge with an exception.
                if (valorPlan == null) throw new Exception("No se pudo realizar el calculo de los valores");
                NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new NorriVo.Core.BLL.GimnasioBll();
                NorriVo.Core.DAL.gim_gimnasio gimnasioObj = new NorriVo.Core.DAL.gim_gimnasio();
                // The gym settings are loaded for the gym recorded on the client returned by
                // GetCliente.
                gimnasioObj = gimnasioBLL.GetGymById(cliente.cdgimnasio);

                dp = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();

                dp.cdgimnasio = cdgimnasio;
                dp.reference = reference.ToString();
                dp.idBranch = sucursal;
                // Always 2, so saveTransactionPending stores the payment as RECURRENTE.
                dp.automaticDebit = 2;
                // The price list is read by position: index 1 goes to value_CI, 0 to value_SI, 3
                // and 2 to the additional values, 4 to the cashing admin id, and 5 and 6 to the
                // admin SI and CI amounts. The list must therefore hold at least seven entries.
                dp.value_CI = valorPlan[1];
                dp.value_SI = valorPlan[0];
                dp.valueAdi_CI = valorPlan[3];
                dp.valueAdi_SI = valorPlan[2];
                dp.cashingAdminId = Convert.ToInt32(valorPlan[4]);
                dp.cashingAdminSI = valorPlan[5];
                dp.cashingAdminCI = valorPlan[6];


                // With the gym flag set, the new period starts on the last plan's due date;
                // otherwise it starts the day after. A plan due on day 10 therefore yields a start
                // on day 10 or on day 11.
                if (gimnasioObj.gim_ConservaIgualFechaInicio == true)
                {
                    dp.initDate = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto);
                }
                else
                {
                    dp.initDate = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto).AddDays(1);
                }

                dp.idPlan = numplan;
                // Codes come from the caller, which passes empty strings for token payments.
                dp.referredCode = codeReferred;
                dp.aggreementCode = codeAggrement;
                // The client identification is the one stored on the charge, and
                // saveTransactionPending resolves it again.
                dp.idClient = cobroRecurrenteObj.cr_strIdentificacion;
                dp.namePLan = planObj.pla_descripc;
                dp.nameBranch = sucursalObj.suc_strNombre;
                dp.description = description;
                // The token reference stored on the charge is carried forward into the new
                // transaction.
                dp.token = cobroRecurrenteObj.FK_strTokenUtilizado;
                dp.cokie = "";
                dp.sessionID = "";
            }
            else
            {
                throw new Exception("No se encontro cobro recurrente");

            }
            // Reached only with a filled dp, because the else branch always throws.
            return dp;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the plan for the id and gym, throwing a message that names the plan id when none
    /// exists. Callers rely on a non-null result.
    /// </summary>
    private NorriVo.Core.DAL.gim_planes GetPlan(int IdPlan, int cdgimnasio)
    {
        try
        {
            NorriVo.Core.BLL.PlanesBll plaBLL = new NorriVo.Core.BLL.PlanesBll();
            NorriVo.Core.DAL.gim_planes planEncontrado = new NorriVo.Core.DAL.gim_planes();
            planEncontrado = plaBLL.GetPlanByIdPlan(IdPlan, cdgimnasio);
            if (planEncontrado == null) throw new Exception("No existe el plan: " + IdPlan + ". No se puede continuar con esta recurrencia.");
            return (planEncontrado);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the branch for the id and gym, throwing with the branch id when none exists.
    /// </summary>
    private NorriVo.Core.DAL.gim_sucursales GetSucursal(int IdSucursal, int cdgimnasio)
    {
        try
        {
            NorriVo.Core.BLL.SucursalesBll sucBLL = new NorriVo.Core.BLL.SucursalesBll();
            NorriVo.Core.DAL.gim_sucursales sucEncontrada = new NorriVo.Core.DAL.gim_sucursales();
            sucEncontrada = sucBLL.GetSucursalById(IdSucursal, cdgimnasio);
            if (sucEncontrada == null) throw new Exception("No existe la sucursal: " + IdSucursal + ". No se puede continuar con esta recurrencia.");
            return (sucEncontrada);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the client's most recent plan in the gym, throwing when there is none. A recurrence
    /// therefore always has a due date and a branch to build on.
    /// </summary>
    private NorriVo.Core.DAL.gim_planes_usuario GetUltimoPlan(string Identificacion, int cdgimnasio)
    {
        try
        {
            NorriVo.Core.BLL.PlanesUsuarioBll plaBLL = new NorriVo.Core.BLL.PlanesUsuarioBll();
            NorriVo.Core.DAL.gim_planes_usuario ultimoPlan = new NorriVo.Core.DAL.gim_planes_usuario();
            ultimoPlan = plaBLL.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
            if (ultimoPlan == null) throw new Exception("El cliente: " + Identificacion + " no tiene una factura previa. No se puede continuar con esta recurrencia.");
            return (ultimoPlan);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Looks up the client by identification in the gym, throwing when absent. asignarDatosPel uses
    /// the result to find the gym settings.
    /// </summary>
    private NorriVo.Core.DAL.gim_clientes GetCliente(string Identificacion, int cdgimnasio)
    {
        try
        {
            NorriVo.Core.BLL.ClientesBll plaBLL = new NorriVo.Core.BLL.ClientesBll();
            NorriVo.Core.DAL.gim_clientes cliente = new NorriVo.Core.DAL.gim_clientes();
            cliente = plaBLL.GetClienteByIdentificacion(Identificacion, cdgimnasio);
            if (cliente == null) throw new Exception("El cliente: " + Identificacion + " no existe. No se puede continuar con esta recurrencia.");
            return (cliente);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Matches the token by its id, the client's identification and the gym together; any mismatch
    /// counts as not found and throws.
    /// </summary>
    private NorriVo.Core.DAL.PEL_Tokens GetToken(string TokenId, int cdgimnasio, string identificacion)
    {
        try
        {
            NorriVo.Core.BLL.PEL_TokenBll tokenBLL = new NorriVo.Core.BLL.PEL_TokenBll();
            NorriVo.Core.DAL.PEL_Tokens token = new NorriVo.Core.DAL.PEL_Tokens();
            token = tokenBLL.GetTokenByIdAndIdentifiAndGym(TokenId, identificacion, cdgimnasio);
            if (token == null) throw new Exception("El token: " + TokenId + " no existe. No se puede continuar con esta recurrencia.");
            return (token);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
