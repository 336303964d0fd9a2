/*
 * Builds PayU SUBMIT_TRANSACTION request objects that authorize and capture a charge in one step.
 * CollectDataBeforeTokenizePAYU charges raw card data taken from a dataTokenize. CollectDataPayU
 * charges a card token read from a PlaceToPay subscription answer. Both constructors run the same
 * chain of lookups for a gym: the stored transaction, its detail, the detail's branch, the
 * branch's country equivalence, commerce data, client, city, department and the gateway record.
 * They then fill merchant through GeneralPAYU.getMerchant, fill the order through their own
 * getOrderPayU (which signs it with getSignature), and fill the payer from the client row.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    /// <summary>
    /// Request for a direct card charge. The card number, expiry, holder and security code travel
    /// in transaction.creditCard instead of a token.
    /// </summary>
    public class CollectDataBeforeTokenizePAYU
    {
        public string language { get; set; }

        public string command { get; set; }

        public merchant merchant { get; set; }

        /// <summary>
        /// Transaction part of the request, holding the card data, signed order, payer and the
        /// extra parameters set in the constructor.
        /// </summary>
        public transactionBeforeTokenizePayU transaction { get; set; }

        /// <summary>
        /// Copied from the gym's gateway record, where a null Test flag becomes false.
        /// </summary>
        public bool test { get; set; }

        /// <summary>
        /// Fills every part of the request inside the constructor, so a caller only constructs the
        /// object and sends it. tk.reference selects the stored transaction, referenceCollect
        /// becomes the signed order reference, and cdgimnasio scopes every lookup. Any failure is
        /// rethrown to the caller, including a gym with no gateway or no commerce data.
        /// </summary>
        public CollectDataBeforeTokenizePAYU(global::NorriVo.Core.Entidades.dataTokenize tk, string referenceCollect, int cdgimnasio)
        {
            try
            {

                string cokie = "";
                string sessionID = "";

                var transaction_ = new global::NorriVo.Core.DAL.PEL_Transaccion();
                var transactionDetail = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
                global::NorriVo.Core.BLL.PEL_TransaccionesBll transactionBll = new global::NorriVo.Core.BLL.PEL_TransaccionesBll(cdgimnasio);
                // The lookups must run in this order. The detail is found by the transaction's
                // reference, the branch by the detail's branch id, and the country, commerce data,
                // city and department by that branch.
                transaction_ = transactionBll.Get(tk.reference, cdgimnasio);
                transactionDetail = transactionBll.GetTransactionDetalleByReferencia(transaction_.tran_strReferencia, cdgimnasio);

                var branch = new global::NorriVo.Core.DAL.gim_sucursales();
                global::NorriVo.Core.BLL.SucursalesBll branchBll = new global::NorriVo.Core.BLL.SucursalesBll();
                branch = branchBll.GetSucursalById(transactionDetail.det_intIdSucursal, cdgimnasio);


                var countryEquivalence = new global::NorriVo.Core.BLL.EquivalenciasBLL();
                // The branch department is converted to an integer for the lookup.
                // equi_strEquivalencia is used below as both the payment country and every address
                // country.
                global::NorriVo.Core.DAL.gim_Equivalencias Equivalences = countryEquivalence.getEquivalenciaPaisByDepartamento(cdgimnasio, (int)global::NorriVo.Core.Helpers.EnumTables.Paises, Convert.ToInt32(branch.suc_Departamento));

                var dataCommerce = new global::NorriVo.Core.Entidades.eDataCommerce();
                global::NorriVo.Core.BLL.DataCommerceBll dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);
                // Commerce data for the credit-card payment method supplies the account id,
                // merchant id and transactional key that getOrderPayU needs.
                dataCommerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, branch.suc_intpkIdentificacion, (int)global::NorriVo.Core.Helpers.EnumPaymentMethodDataCommerce.CreditCard);


                var cliente = new global::NorriVo.Core.DAL.gim_clientes();
                global::NorriVo.Core.BLL.ClientesBll clientBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
                // The client is found by the identification stored on the transaction detail. It
                // feeds both the order buyer and the payer.
                cliente = clientBll.GetClienteByIdentificacionYGym(transactionDetail.det_strIdentificacion, cdgimnasio);

                var city = new global::NorriVo.Core.BLL.CiudadesBll(cdgimnasio);
                var cityCliente = new global::NorriVo.Core.DAL.gim_ciudades();
                cityCliente = city.GetCiudadBySucursal(branch.suc_intpkIdentificacion, cdgimnasio);

                var departament = new global::NorriVo.Core.DAL.gim_departamentos();
                global::NorriVo.Core.BLL.DepartamentosBll departamentBll = new global::NorriVo.Core.BLL.DepartamentosBll(cdgimnasio);
                departament = departamentBll.getDepartamentoBySucursal(branch.suc_intpkIdentificacion, cdgimnasio);

                var paymentGateway = new global::NorriVo.Core.BLL.PaymentGatewayBll(cdgimnasio);
                global::NorriVo.Core.DAL.PaymentGateway paymentGatewayData = new global::NorriVo.Core.DAL.PaymentGateway();
                // Without a gateway record the constructor stops here with an exception, before
                // command, merchant or transaction are set.
                paymentGatewayData = paymentGateway.getPaymenGatewayByGym(cdgimnasio);
                if (paymentGatewayData == null)
                {
                    throw new Exception("El gimnasio no tiene pasarela de pago asociada");
                }

                // Test is nullable here. Null maps to false, so test stays false unless the record
                // sets it.
                this.test = Convert.ToBoolean(paymentGatewayData.Test == null ? false : paymentGatewayData.Test);
                string departamentoCiudad_nombre = departament.dep_nombre;
                sessionID = transaction_.sessionID;
                cokie = transaction_.cokie;

                GeneralPAYU general = new GeneralPAYU();

                // Fixed command and language for every request built by this class.
                command = "SUBMIT_TRANSACTION";
                language = "es";
                this.merchant = new merchant();
                // The instance created just above is replaced by the credentials from getMerchant.
                // getMerchant throws when the gym and branch have no credit-card commerce data.
                this.merchant = general.getMerchant(cdgimnasio, transactionDetail.det_intIdSucursal, (int)global::NorriVo.Core.Helpers.EnumPaymentMethodDataCommerce.CreditCard);
                transaction = new transactionBeforeTokenizePayU();
                // The order is signed with the commerce transactional key. It carries
                // referenceCollect, the fixed description RECURRENTE, and the tax-inclusive and
                // tax-exclusive amounts from the detail.
                transaction.order = getOrderPayU(Equivalences.equi_strEquivalencia, dataCommerce.accountID, dataCommerce.merchantID, referenceCollect, "RECURRENTE",
                   transactionDetail.det_dcmValor_CI, transactionDetail.det_dcmValor_SI, cliente, cityCliente.ciu_nombre, dataCommerce.transactionalKey, departamentoCiudad_nombre);
                transaction.creditCard = new creditCardBeforeTokenizePayU();
                transaction.creditCard.number = tk.numberCard;
                // The year is added to 2000 as an integer before any string concatenation, so year
                // "27" with month "09" gives "2027/09". The month is used as given, so "9" gives
                // "2027/9".
                transaction.creditCard.expirationDate = Convert.ToInt32(tk.yearExpirate) + 2000 + "/" + tk.monthExpirate;
                transaction.creditCard.name = tk.nameCard;
                transaction.creditCard.securityCode = tk.cvv;
                this.transaction.extraParameters = new extraParametersPayU();
                // An empty quote means 0 installments and "3" gives 3. A null quote also yields 0
                // through Convert.ToInt32.
                transaction.extraParameters.INSTALLMENTS_NUMBER = Convert.ToInt32(tk.quote == "" ? "0" : tk.quote);
                transaction.extraParameters.EXTRA1 = "WEB";
                // EXTRA2 carries the stored transaction reference, while the order reference is
                // referenceCollect, so both references travel with the charge.
                transaction.extraParameters.EXTRA2 = tk.reference;
                transaction.extraParameters.EXTRA3 = "0";
                transaction.type = "AUTHORIZATION_AND_CAPTURE";
                // The franchise code is derived from the card number rather than read from the
                // stored transaction.
                transaction.paymentMethod = getFranquise(tk.numberCard, tk.cdgimnasio);
                transaction.paymentCountry = Equivalences.equi_strEquivalencia;
                // The IP sent is the client's forwarded or host address, unless getIP replaces it
                // with the loopback address.
                transaction.ipAddress = getIP(cdgimnasio, tk.localIP);
                // Device session, cookie and user agent come from the caller's dataTokenize, not
                // from the stored transaction.
                transaction.deviceSessionId = tk.sessionID;
                transaction.cookie = tk.cokie;
                transaction.userAgent = tk.userAgent;


                this.transaction.payer = new payerPayU();
                transaction.payer.merchantPayerId = cliente.cli_identifi;
                // A null client name is sent as an empty string, while the other client fields go
                // as they are.
                transaction.payer.fullName = cliente.cli_nombres == null ? "" : cliente.cli_nombres;
                transaction.payer.emailAddress = cliente.cli_mail;
                transaction.payer.contactPhone = cliente.cli_celular;
                transaction.payer.dniNumber = cliente.cli_identifi;
                transaction.payer.billingAddress = new shippingAddressPayU();
                // Padding to 100 and then taking 100 characters caps the address at 100 without
                // failing on shorter ones. Trim then strips the padding. A 130-character address
                // keeps its first 100, and a 20-character one without surrounding spaces comes
                // back unchanged.
                transaction.payer.billingAddress.street1 = cliente.cli_direccio.PadRight(100, ' ').Substring(0, 100).Trim();
                transaction.payer.billingAddress.street2 = "";
                transaction.payer.billingAddress.city = cityCliente.ciu_nombre;
                transaction.payer.billingAddress.state = departamentoCiudad_nombre;
                transaction.payer.billingAddress.country = Equivalences.equi_strEquivalencia;
                transaction.payer.billingAddress.postalCode = "";
                transaction.payer.billingAddress.phone = cliente.cli_celular;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Finds the card franchise code for a card number, using the gym's payment gateway id.
        /// Lookup failures are rethrown.
        /// </summary>
        private string getFranquise(string numberCard, int cdgimnasio)
        {
            try
            {
                Funciones fn = new Funciones();
                // The gateway's numeric PaymentGatewayID is passed along with the card number to
                // the franchise lookup.
                int paymentGatewayID = fn.getPaymenGatewayCodeByGym(cdgimnasio).PaymentGatewayID;

                var FranchiseBLL = new global::NorriVo.Core.BLL.FranchiseBll();
                return FranchiseBLL.getFranquiseByCardNumberPAYU(numberCard, paymentGatewayID);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private string getIP(int cdgimnasio, string localIP)
        {
            try
            {
                string ip = string.Empty;

                if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    // The header is passed through whole, so a chain of proxies yields a
                    // comma-separated list rather than a single address.
                    ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    if (HttpContext.Current.Request.UserHostAddress.Length != 0)
                    {
                        ip = HttpContext.Current.Request.UserHostAddress;
                    }
                }
                // Errors from the registered-IP lookup are swallowed, so a failing lookup falls
                // through to the next check instead of aborting the request.
                try
                {
                    var LocalIPOnlineSaleBll = new global::NorriVo.Core.BLL.LocalIPOnlineSaleBll();
                    var localIPOnline = new global::NorriVo.Core.Entidades.eLocalIPOnlineSale();
                    localIPOnline = LocalIPOnlineSaleBll.getByIPGym(localIP, cdgimnasio);
                    // Any registered local IP for this gym forces the loopback address.
                    if (localIPOnline != null)
                    {
                        return "127.0.0.1";
                    }
                }
                catch { }

                // A missing DevelopmentEnvironment key makes ToString throw on null, and this
                // empty catch treats that as "not development". Only the exact lowercase string
                // "true" switches to loopback.
                try
                {
                    string devel = System.Configuration.ConfigurationManager.AppSettings["DevelopmentEnvironment"].ToString();
                    if (devel == "true")
                    {
                        return "127.0.0.1";
                    }
                }
                catch { }


                return ip;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the signed order from the amounts and the client row. value is the tax-inclusive
        /// total and valueSI the tax-exclusive base, and both are rounded to whole units with
        /// Math.Round's default round-half-to-even. The buyer shipping address and the order
        /// shipping address are built identically from the client address, city, department and
        /// country code.
        /// </summary>
        public orderPayU getOrderPayU(string countryCode, string accountId, string merchantId, string reference, string description, decimal value, decimal valueSI, global::NorriVo.Core.DAL.gim_clientes cli, string city, string llaveTransactional, string departament)
        {
            try
            {
                // Tax is the difference of the rounded amounts, so value 119000 and valueSI 100000
                // give 19000.
                decimal valueIva = Math.Round(value) - Math.Round(valueSI);
                orderPayU order = new orderPayU();
                order.accountId = accountId;
                order.referenceCode = reference;
                order.description = description;
                order.language = "es";
                // The signed amount string is the same Math.Round(value).ToString() sent as
                // TX_VALUE, and the currency is COP in both places. Changing one without the other
                // makes the signature disagree with the amount sent.
                order.signature = getSignature(llaveTransactional, merchantId, reference, Math.Round(value).ToString(), "COP");
                order.notifyUrl = "";
                order.additionalValues = new additionalValuesPayU();
                order.additionalValues.TX_VALUE = new TX_VALUEPayU();
                order.additionalValues.TX_VALUE.currency = "COP";
                // Midpoint amounts round to even, so 100000.5 becomes 100000 and 100001.5 becomes
                // 100002.
                order.additionalValues.TX_VALUE.value = Math.Round(value).ToString();
                order.additionalValues.TX_TAX = new TX_VALUEPayU();
                order.additionalValues.TX_TAX.currency = "COP";
                order.additionalValues.TX_TAX.value = Math.Round(valueIva).ToString();
                order.additionalValues.TX_TAX_RETURN_BASE = new TX_VALUEPayU();
                order.additionalValues.TX_TAX_RETURN_BASE.currency = "COP";
                // The tax base is sent only when tax is positive. With 119000 and 100000 it is
                // "100000", while equal amounts give tax 0 and a base of "0".
                order.additionalValues.TX_TAX_RETURN_BASE.value = valueIva > 0 ? Math.Round(valueSI).ToString() : "0";
                order.buyer = new buyerPayU();
                order.buyer.merchantBuyerId = cli.cli_identifi;
                order.buyer.fullName = cli.cli_nombres == null ? "" : cli.cli_nombres;
                order.buyer.emailAddress = cli.cli_mail;
                order.buyer.contactPhone = cli.cli_celular;
                order.buyer.dniNumber = cli.cli_identifi;
                order.buyer.shippingAddress = new shippingAddressPayU();
                // Same 100-character cap as the payer billing address.
                order.buyer.shippingAddress.street1 = cli.cli_direccio.PadRight(100, ' ').Substring(0, 100).Trim();
                order.buyer.shippingAddress.street2 = "";
                order.buyer.shippingAddress.city = city;
                order.buyer.shippingAddress.state = departament;
                order.buyer.shippingAddress.country = countryCode;
                order.buyer.shippingAddress.postalCode = "";
                order.buyer.shippingAddress.phone = cli.cli_celular;
                // The order-level shipping address repeats the buyer's shipping address field for
                // field.
                order.shippingAddress = new shippingAddressPayU();
                order.shippingAddress.street1 = cli.cli_direccio.PadRight(100, ' ').Substring(0, 100).Trim();
                order.shippingAddress.street2 = "";
                order.shippingAddress.city = city;
                order.shippingAddress.state = departament;
                order.shippingAddress.country = countryCode;
                order.shippingAddress.postalCode = "";
                order.shippingAddress.phone = cli.cli_celular;

                return order;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Joins key, merchant id, reference, amount and currency with tildes, then hashes the
        /// result with MD5 through CryptoMD5. The field order and the tilde separator define the
        /// signed text, so reordering them changes the hash.
        /// </summary>
        private string getSignature(string llaveTransactional, string merchantId, string referenceCode, string tx_value, string currency)
        {
            try
            {
                var crypto = new global::NorriVo.Core.Helpers.CryptoMD5();
                string firma = llaveTransactional + "~" + merchantId + "~" + referenceCode + "~" + tx_value + "~" + currency;
                firma = crypto.GetMD5(firma);

                return firma;
            }
            catch (Exception e) {
                throw e;
            }
        }

    }

    /// <summary>
    /// Request for a charge against a stored card token. It is filled only when the PlaceToPay
    /// subscription answer has status OK. Otherwise every property keeps its default: null
    /// references and test false.
    /// </summary>
    public class CollectDataPayU
    {
        public string language { get; set; }

        public string command { get; set; }

        public merchant merchant { get; set; }

        public transactionPayU transaction { get; set; }

        public bool test { get; set; }

        /// <summary>
        /// referenceSubscription selects the stored transaction and goes in EXTRA2, and
        /// referenceCollect becomes the signed order reference. No browser data is passed in, so
        /// IP, device session, cookie and user agent are set to fixed values.
        /// </summary>
        public CollectDataPayU(Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay tI, string referenceSubscription, string referenceCollect, int cdgimnasio)
        {
            try
            {

                string token = "";
                string cokie = "";
                string sessionID = "";
                // The status comparison is exact and case-sensitive. Any other value leaves the
                // object unfilled without raising an error.
                if (tI.subscription.status.status == "OK")
                {
                    // Every instrument entry is scanned and the last one with keyword "token"
                    // wins. If there is none, the token stays an empty string.
                    foreach (Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.processorFieldsPlaceToPay pPp in tI.subscription.instrument)
                    {
                        if (pPp.keyword == "token")
                        {
                            token = pPp.value;
                        }
                    }

                    var transaction_ = new global::NorriVo.Core.DAL.PEL_Transaccion();
                    var transactionDetail = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
                    global::NorriVo.Core.BLL.PEL_TransaccionesBll transactionBll = new global::NorriVo.Core.BLL.PEL_TransaccionesBll(cdgimnasio);
                    // Same lookup chain and order as the direct-card constructor, starting from
                    // the subscription reference.
                    transaction_ = transactionBll.Get(referenceSubscription, cdgimnasio);
                    transactionDetail = transactionBll.GetTransactionDetalleByReferencia(transaction_.tran_strReferencia, cdgimnasio);

                    var branch = new global::NorriVo.Core.DAL.gim_sucursales();
                    global::NorriVo.Core.BLL.SucursalesBll branchBll = new global::NorriVo.Core.BLL.SucursalesBll();
                    branch = branchBll.GetSucursalById(transactionDetail.det_intIdSucursal, cdgimnasio);


                    var countryEquivalence = new global::NorriVo.Core.BLL.EquivalenciasBLL();
                    global::NorriVo.Core.DAL.gim_Equivalencias Equivalences = countryEquivalence.getEquivalenciaPaisByDepartamento(cdgimnasio, (int)global::NorriVo.Core.Helpers.EnumTables.Paises, Convert.ToInt32(branch.suc_Departamento));

                    var dataCommerce = new global::NorriVo.Core.Entidades.eDataCommerce();
                    global::NorriVo.Core.BLL.DataCommerceBll dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);
                    dataCommerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, branch.suc_intpkIdentificacion, (int)global::NorriVo.Core.Helpers.EnumPaymentMethodDataCommerce.CreditCard);


                    var cliente = new global::NorriVo.Core.DAL.gim_clientes();
                    global::NorriVo.Core.BLL.ClientesBll clientBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
                    cliente = clientBll.GetClienteByIdentificacionYGym(transactionDetail.det_strIdentificacion, cdgimnasio);

                    var city = new global::NorriVo.Core.BLL.CiudadesBll(cdgimnasio);
                    var cityCliente = new global::NorriVo.Core.DAL.gim_ciudades();
                    cityCliente = city.GetCiudadBySucursal(branch.suc_intpkIdentificacion, cdgimnasio);

                    var departament = new global::NorriVo.Core.DAL.gim_departamentos();
                    global::NorriVo.Core.BLL.DepartamentosBll departamentBll = new global::NorriVo.Core.BLL.DepartamentosBll(cdgimnasio);
                    departament = departamentBll.getDepartamentoBySucursal(branch.suc_intpkIdentificacion, cdgimnasio);

                    var paymentGateway = new global::NorriVo.Core.BLL.PaymentGatewayBll(cdgimnasio);
                    global::NorriVo.Core.DAL.PaymentGateway paymentGatewayData = new global::NorriVo.Core.DAL.PaymentGateway();
                    paymentGatewayData = paymentGateway.getPaymenGatewayByGym(cdgimnasio);
                    if (paymentGatewayData == null)
                    {
                        throw new Exception("El gimnasio no tiene pasarela de pago asociada");
                    }

                    // Same null-to-false handling of the gateway Test flag.
                    this.test = Convert.ToBoolean(paymentGatewayData.Test == null ? false : paymentGatewayData.Test);
                    string departamentoCiudad_nombre = departament.dep_nombre;
                    sessionID = transaction_.sessionID;
                    cokie = transaction_.cokie;

                    GeneralPAYU general = new GeneralPAYU();

                    command = "SUBMIT_TRANSACTION";
                    language = "es";
                    this.merchant = new merchant();
                    this.merchant = general.getMerchant(cdgimnasio, transactionDetail.det_intIdSucursal, (int)global::NorriVo.Core.Helpers.EnumPaymentMethodDataCommerce.CreditCard);
                    transaction = new transactionPayU();
                    transaction.order = getOrderPayU(Equivalences.equi_strEquivalencia, dataCommerce.accountID, dataCommerce.merchantID, referenceCollect, "RECURRENTE",
                        transactionDetail.det_dcmValor_CI, transactionDetail.det_dcmValor_SI, cliente, cityCliente.ciu_nombre, dataCommerce.transactionalKey, departamentoCiudad_nombre);
                    // The token takes the place of the card number, expiry, name and security code
                    // used by the direct-card request.
                    transaction.creditCardTokenId = token;
                    this.transaction.extraParameters = new extraParametersPayU();
                    // Installments come from the stored transaction, and a null Quote gives 0.
                    transaction.extraParameters.INSTALLMENTS_NUMBER = Convert.ToInt32(transaction_.Quote == null ? 0 : transaction_.Quote);
                    transaction.extraParameters.EXTRA1 = "WEB";
                    transaction.extraParameters.EXTRA2 = referenceSubscription;
                    transaction.extraParameters.EXTRA3 = "0";
                    transaction.type = "AUTHORIZATION_AND_CAPTURE";
                    // The franchise code stored on the transaction is reused, since there is no
                    // card number here to derive it from.
                    transaction.paymentMethod = transaction_.tran_strCodigoFranquicia;
                    transaction.paymentCountry = Equivalences.equi_strEquivalencia;
                    // The loopback address, an empty device session, an empty cookie and a fixed
                    // browser user-agent string are sent for every tokenized charge.
                    transaction.ipAddress = "127.0.0.1";
                    transaction.deviceSessionId = "";
                    transaction.cookie = "";
                    transaction.userAgent = "Chrome/59.0.3071.86";
                    this.transaction.payer = new payerPayU();
                    transaction.payer.merchantPayerId = cliente.cli_identifi;
                    transaction.payer.fullName = cliente.cli_nombres == null ? "" : cliente.cli_nombres;
                    transaction.payer.emailAddress = cliente.cli_mail;
                    transaction.payer.contactPhone = cliente.cli_celular;
                    transaction.payer.dniNumber = cliente.cli_identifi;
                    transaction.payer.billingAddress = new shippingAddressPayU();
                    transaction.payer.billingAddress.street1 = cliente.cli_direccio.PadRight(100, ' ').Substring(0, 100).Trim();
                    transaction.payer.billingAddress.street2 = "";
                    transaction.payer.billingAddress.city = cityCliente.ciu_nombre;
                    transaction.payer.billingAddress.state = departamentoCiudad_nombre;
                    transaction.payer.billingAddress.country = Equivalences.equi_strEquivalencia;
                    transaction.payer.billingAddress.postalCode = "";
                    transaction.payer.billingAddress.phone = cliente.cli_celular;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds the order exactly as CollectDataBeforeTokenizePAYU.getOrderPayU does, including
        /// rounding, tax split, signature and address capping. Keeping both copies alike keeps the
        /// two request types signing amounts the same way.
        /// </summary>
        public orderPayU getOrderPayU(string countryCode, string accountId, string merchantId, string reference, string description, decimal value, decimal valueSI, global::NorriVo.Core.DAL.gim_clientes cli, string city, string llaveTransactional, string departament)
        {
            try
            {
                // With value 119000 and valueSI 119000 the tax is 0, so TX_TAX is "0" and the tax
                // base below is sent as "0".
                decimal valueIva = Math.Round(value) - Math.Round(valueSI);
                orderPayU order = new orderPayU();
                order.accountId = accountId;
                order.referenceCode = reference;
                order.description = description;
                order.language = "es";
                order.signature = getSignature(llaveTransactional, merchantId, reference, Math.Round(value).ToString(), "COP");
                order.notifyUrl = "";
                order.additionalValues = new additionalValuesPayU();
                order.additionalValues.TX_VALUE = new TX_VALUEPayU();
                order.additionalValues.TX_VALUE.currency = "COP";
                order.additionalValues.TX_VALUE.value = Math.Round(value).ToString();
                order.additionalValues.TX_TAX = new TX_VALUEPayU();
                order.additionalValues.TX_TAX.currency = "COP";
                order.additionalValues.TX_TAX.value = Math.Round(valueIva).ToString();
                order.additionalValues.TX_TAX_RETURN_BASE = new TX_VALUEPayU();
                order.additionalValues.TX_TAX_RETURN_BASE.currency = "COP";
                order.additionalValues.TX_TAX_RETURN_BASE.value = valueIva > 0 ? Math.Round(valueSI).ToString() : "0";
                order.buyer = new buyerPayU();
                order.buyer.merchantBuyerId = cli.cli_identifi;
                order.buyer.fullName = cli.cli_nombres == null ? "" : cli.cli_nombres;
                order.buyer.emailAddress = cli.cli_mail;
                order.buyer.contactPhone = cli.cli_celular;
                order.buyer.dniNumber = cli.cli_identifi;
                order.buyer.shippingAddress = new shippingAddressPayU();
                order.buyer.shippingAddress.street1 = cli.cli_direccio.PadRight(100, ' ').Substring(0, 100).Trim();
                order.buyer.shippingAddress.street2 = "";
                order.buyer.shippingAddress.city = city;
                order.buyer.shippingAddress.state = departament;
                order.buyer.shippingAddress.country = countryCode;
                order.buyer.shippingAddress.postalCode = "";
                order.buyer.shippingAddress.phone = cli.cli_celular;
                order.shippingAddress = new shippingAddressPayU();
                order.shippingAddress.street1 = cli.cli_direccio.PadRight(100, ' ').Substring(0, 100).Trim();
                order.shippingAddress.street2 = "";
                order.shippingAddress.city = city;
                order.shippingAddress.state = departament;
                order.shippingAddress.country = countryCode;
                order.shippingAddress.postalCode = "";
                order.shippingAddress.phone = cli.cli_celular;

                return order;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same tilde-joined MD5 signature as in CollectDataBeforeTokenizePAYU.
        /// </summary>
        private string getSignature(string llaveTransactional, string merchantId, string referenceCode, string tx_value, string currency)
        {
            try
            {
                var crypto = new global::NorriVo.Core.Helpers.CryptoMD5();
                string firma = llaveTransactional + "~" + merchantId + "~" + referenceCode + "~" + tx_value + "~" + currency;
                firma = crypto.GetMD5(firma);

                return firma;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }

    /// <summary>
    /// Shared helper that turns a gym's commerce data into merchant credentials for both request
    /// types.
    /// </summary>
    public class GeneralPAYU
    {

        /// <summary>
        /// Looks up commerce data by gym, branch and payment method, and throws when none exists.
        /// apiKey is set from transactionalKey, the field the constructors also pass to
        /// getSignature, and apiLogin from identifier.
        /// </summary>
        public merchant getMerchant(int cdgimnasio, int idBranch, int paymentMethodID)
        {
            var dataCommerce = new global::NorriVo.Core.Entidades.eDataCommerce();
            global::NorriVo.Core.BLL.DataCommerceBll dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);
            dataCommerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, idBranch, paymentMethodID);
            if (dataCommerce == null)
            {
                throw new Exception("El gimnasio no tiene datos de comercio");
            }
            merchant merchant = new merchant();
            merchant.apiKey = dataCommerce.transactionalKey;
            merchant.apiLogin = dataCommerce.identifier;
            return merchant;
        }
    }
}
