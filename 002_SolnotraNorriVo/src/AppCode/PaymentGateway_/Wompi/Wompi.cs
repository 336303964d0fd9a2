/*
 * Wraps the Wompi REST endpoints that a gym branch uses to read transactions and merchant data,
 * tokenize cards and Nequi phone numbers, create payment sources and post charges. Every call
 * except the transaction lookup by id starts from the same two lookups.
 * DataCommerceBll.getByGymBranchPaymentMethod supplies the merchant keys, with identifier used as
 * the public key and transactionalKey as the private key. fun.getPaymenGatewayCodeByGym supplies
 * the base UrlApi that each endpoint path is appended to. A charge is built in steps whose outputs
 * the caller feeds forward: a card or phone token and an acceptance token go into
 * crearFuentePago..., and the resulting payment source id goes, with the same acceptance token,
 * into crearTransaccionCobro....
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;


using System.Net;
using System.Text;


namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi
{
    /// <summary>
    /// Holds no per-call HTTP state. Each public method builds its own HttpWebRequest and reloads
    /// the merchant record, so one instance can be reused for the whole sequence of calls.
    /// </summary>
    public class Wompi
    {
        /// <summary>
        /// Gym code set by the constructors. The methods below take the gym code from their own
        /// parameters or from eDatosRegistro.
        /// </summary>
        int _cdgimnasio = 0;
        /// <summary>
        /// Shared helper that every method uses to resolve the gym's gateway configuration, whose
        /// UrlApi is the base of every request URL.
        /// </summary>
        Funciones fun = new Funciones();
        bool contador = false;


        /// <summary>
        /// Stores the gym code for this instance.
        /// </summary>
        public Wompi(int cdgimnasio)

        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at zero.
        /// </summary>
        public Wompi()

        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Fetches one transaction by its gateway id with GET /transactions/{idWompi} and returns
        /// the JSON body as text, unparsed. Unlike the other calls it does not load the merchant
        /// record and sends no Authorization header, so only the gym's base URL and the id shape
        /// the request.
        /// </summary>
        public string ProcesamientoCompraWompi(string idWompi, int cdgimnasio, int sucursal, int automaticDebit)
        {

            contador = false;
            string responseBody = "";





            try
            {
                // Sets the process-wide ServicePointManager protocol to TLS 1.2 before the request
                // is created. Every method repeats this, so it holds whichever call runs first.
                // Because the setting is static, it also applies to other outgoing connections in
                // the same process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // The endpoint path is joined to UrlApi by plain concatenation, so UrlApi must not
                // end in a slash. For example, a base ending in /v1 plus /transactions/abc yields
                // .../v1/transactions/abc.
                String urlPrincipal = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                String api = "/transactions/" + idWompi;
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(urlPrincipal + api);
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "GET";
                // GetResponse throws WebException for error status codes, so this block runs only
                // for a successful response and any failure goes to the catch below. The reader
                // and stream are closed explicitly, and the using block disposes the response.
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                {
                    var stream = httpResponse.GetResponseStream();
                    var sr = new System.IO.StreamReader(stream);
                    responseBody = sr.ReadToEnd();
                    sr.Close();
                    stream.Close();

                }

                return responseBody;

            }
            catch (WebException e)
            {
                // Reads the gateway's error body as UTF-8 and rethrows it as the message of a
                // plain Exception. Callers therefore receive the JSON error text, while the
                // WebException, its status code and the original stack are not passed on.
                HttpWebResponse httpResponse = e.Response as HttpWebResponse;

                String responseText = "";

                using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    responseText = responseReader.ReadToEnd();
                }

                throw new Exception(responseText);

            }
        }

        /// <summary>
        /// Returns the JSON from GET /merchants/{identifier} for the branch's merchant record, as
        /// text. The public key travels in the path and no Authorization header is sent. The key is
        /// checked before any network call.
        /// </summary>
        public string getContratoTerminosWompi(int cdgimnasio, int sucSelect)
        {

            String responseBody = "";
            String publicKey = "";

            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(cdgimnasio);



            // Loads the merchant credentials for this gym, branch and payment method 2. A null
            // result means nothing is configured, and the outer else then throws "No hay datos de
            // comercio configurados" without any HTTP call.
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(cdgimnasio, sucSelect, 2);







            if (dataWompi != null)
            {
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    publicKey = dataWompi.identifier;

                    // Only an identifier containing pub_test_ or pub_prod_ is sent; anything else
                    // raises an Exception before the request is built. The test uses Contains
                    // rather than StartsWith, so the marker may appear anywhere in the key.
                    if (publicKey.Contains("pub_test_") || publicKey.Contains("pub_prod_"))
                    {

                        String urlPrincipal = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                        String api = "/merchants/" + dataWompi.identifier;
                        HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(urlPrincipal + api);
                        httpRequest.ContentType = "application/json";
                        httpRequest.Method = "GET";
                        using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                        {
                            var stream = httpResponse.GetResponseStream();
                            var sr = new System.IO.StreamReader(stream);
                            responseBody = sr.ReadToEnd();
                            sr.Close();
                            stream.Close();

                        }

                        return responseBody;

                    }
                    else
                    {

                        // This Exception is not a WebException, so it passes through the catch
                        // below unchanged and reaches the caller with this fixed message.
                        throw new Exception("La llave publica no corresponde a la pasarela Wompi");
                    }





                }
                catch (WebException e)
                {
                    // Same conversion as in ProcesamientoCompraWompi: the gateway's error body
                    // becomes the message of a new Exception.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }


            }
            else
            {


                throw new Exception("No hay datos de comercio configurados");
            }





        }


        /// <summary>
        /// Posts raw card data to /tokens/cards, authenticated with the public key, and returns the
        /// deserialized RespuestaTokenizacionTarjetaWompi. The caller reads the card token, or the
        /// gateway's error, from that object. A missing merchant record throws before any card data
        /// leaves the process.
        /// </summary>
        public RespuestaTokenizacionTarjetaWompi tokenizarTarjetaCreditoWompi(int cdgimnasio, int sucursal, string number, string cvc, string exp_month, string exp_year, string card_holder)
        {

            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(cdgimnasio, sucursal, 2);




            TokenizarTarjetaWompi tarjeta = new TokenizarTarjetaWompi();
            RespuestaTokenizacionTarjetaWompi respuesta = new RespuestaTokenizacionTarjetaWompi();
            String dataString = "";
            String responseHttp = "";

            if (dataWompi != null)
            {

                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                    String api = "/tokens/cards";
                    String url = urlPrincipal + api;
                    String publicKey = "";
                    publicKey = dataWompi.identifier;
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "POST";
                    // Tokenization authenticates with the public identifier. Payment sources,
                    // charges and the reference lookup use transactionalKey instead.
                    httpRequest.Headers["Authorization"] = "Bearer " + publicKey;
                    httpRequest.ContentType = "application/json";
                    tarjeta.number = number;
                    tarjeta.cvc = cvc;
                    tarjeta.exp_month = exp_month;
                    tarjeta.exp_year = exp_year;
                    tarjeta.card_holder = card_holder;






                    // The card fields are serialized with Json.NET's default settings into the
                    // request body.
                    dataString = JsonConvert.SerializeObject(tarjeta);


                    // The Method and headers are set before GetRequestStream, because
                    // HttpWebRequest rejects header changes once the body stream is open. Closing
                    // the writer completes the body before GetResponse sends the request.
                    using (var streamWriter = new System.IO.StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(dataString);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }



                    HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                    // Only 201 Created takes the first branch. Any other non-error status reaches
                    // the else branch, which reads and deserializes the body in the same way. Both
                    // paths return whatever Json.NET produces, so the caller must inspect the
                    // object for a token or an error.
                    if (httpResponse.StatusCode == HttpStatusCode.Created)
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }
                        // DeserializeObject returns null for an empty body, and the method passes
                        // that null to the caller.
                        respuesta = JsonConvert.DeserializeObject<RespuestaTokenizacionTarjetaWompi>(responseHttp);

                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }



                    }
                    else
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }

                        respuesta = JsonConvert.DeserializeObject<RespuestaTokenizacionTarjetaWompi>(responseHttp);


                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }


                catch (WebException e)
                {
                    // The HTTP error body becomes the message of a plain Exception, as in the
                    // other methods.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }

        }


        /// <summary>
        /// Creates a reusable payment source by posting the type, card token, customer email and
        /// acceptance token to /payment_sources with the private key. Returns the deserialized
        /// RespuestaFuenteDePagoTarjeta. The token is expected to come from a /tokens/cards call
        /// such as tokenizarTarjetaCreditoWompi.
        /// </summary>
        public RespuestaFuenteDePagoTarjeta crearFuentePagoWompiTarjeta(String tokenContrato, int cdgimnasio, int sucursal, string tarjetaTokenizada, string tipo, string email)
        {
            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(cdgimnasio, sucursal, 2);

            FuenteDePagoWompi fuentePago = new FuenteDePagoWompi();
            String dataString = "";
            String responseHttp = "";
            RespuestaFuenteDePagoTarjeta respuesta = new RespuestaFuenteDePagoTarjeta();
            if (dataWompi != null)
            {
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                    String api = "/payment_sources";
                    String url = urlPrincipal + api;
                    String privateKey = "";
                    // Payment sources are created with transactionalKey, not with the public
                    // identifier used for tokenization.
                    privateKey = dataWompi.transactionalKey;
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "POST";
                    httpRequest.Headers["Authorization"] = "Bearer " + privateKey;
                    httpRequest.ContentType = "application/json";

                    fuentePago.type = tipo;
                    fuentePago.token = tarjetaTokenizada;
                    fuentePago.customer_email = email;
                    // tokenContrato is sent as acceptance_token. The same value is passed again as
                    // acceptance_token when the charge is created.
                    fuentePago.acceptance_token = tokenContrato;


                    dataString = JsonConvert.SerializeObject(fuentePago);


                    using (var streamWriter = new System.IO.StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(dataString);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }



                    HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                    // 201 Created takes the first branch. Any other non-error status is still
                    // deserialized and returned, so a non-null result does not prove the source
                    // was created.
                    if (httpResponse.StatusCode == HttpStatusCode.Created)
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }
                        respuesta = JsonConvert.DeserializeObject<RespuestaFuenteDePagoTarjeta>(responseHttp);
                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }

                        respuesta = JsonConvert.DeserializeObject<RespuestaFuenteDePagoTarjeta>(responseHttp);


                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }

                    }



                }


                catch (WebException e)
                {
                    // Error bodies from the gateway surface as the message of a plain Exception.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }



        }
        /// <summary>
        /// Posts a card charge to /transactions with the private key. It combines the acceptance
        /// token, amount, currency, the card payment_method, the stored payment_source_id, the
        /// reference, and the customer's email, name and phone. The gym, branch, email,
        /// identification and cell phone all come from datosRegistro.
        /// </summary>
        public bool crearTransaccionCobroWompiTarjeta(eDatosRegistro datosRegistro, string referencia, int automaticDebit, String tokenContrato, String tokenTarjeta,
            int payment_source_id, string amount_in_cents, string prefix, string currency, string cuotas, string tipoPago)
        {

            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(datosRegistro.cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, 2);
            TransaccionWompi transaccion = new TransaccionWompi();
            String dataString = "";
            String responseHttp = "";




            if (dataWompi != null)
            {


                try
                {


                    gim_clientes itemCliente = new gim_clientes();
                    ClientesBll clientes = new ClientesBll(datosRegistro.cdgimnasio);
                    // The client is looked up first by identification and, if that returns null,
                    // by the string-and-gym variant. One of the two lookups must find a record,
                    // because its name fields are read when customer_data is built.
                    itemCliente = clientes.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    if (itemCliente == null)
                    {
                        itemCliente = clientes.GetClienteByIdentificacionStringYGym(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    }


                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;

                    String api = "/transactions";

                    String url = urlPrincipal + api;



                    String publicKey = "";
                    String privateKey = "";


                    publicKey = dataWompi.identifier;
                    // Only privateKey is sent with this request.
                    privateKey = dataWompi.transactionalKey;


                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "POST";

                    httpRequest.Headers["Authorization"] = "Bearer " + privateKey;
                    httpRequest.ContentType = "application/json";

                    transaccion.acceptance_token = tokenContrato;
                    // amount_in_cents arrives as text and is parsed with Convert.ToInt32. "150000"
                    // becomes 150000, null becomes 0, and non-numeric text or a value above
                    // Int32.MaxValue throws. That exception is not a WebException, so it leaves
                    // the method without passing through the catch below.
                    transaccion.amount_in_cents = Convert.ToInt32(amount_in_cents);
                    transaccion.currency = currency;
                    transaccion.customer_email = datosRegistro.mail;
                    // The card payment_method carries tipoPago as its type, the card token, and
                    // the installment count parsed from cuotas by the same rules as the amount. It
                    // is sent together with payment_source_id in one body.
                    Payment_methodCardTransaccionWompi card = new Payment_methodCardTransaccionWompi();
                    card.type = tipoPago;
                    card.token = tokenTarjeta;
                    card.installments = Convert.ToInt32(cuotas);
                    transaccion.payment_method = card;
                    transaccion.payment_source_id = payment_source_id;
                    transaccion.redirect_url = null;
                    transaccion.reference = referencia;


                    Customer_dataTransaccionWompi customerData = new Customer_dataTransaccionWompi();
                    String prefijo = "";
                    // The prefix must contain a '+'. "+57" splits into "" and "57", and element 1
                    // is placed in front of the cell phone, so a cellPhone of 5551234 becomes
                    // 575551234. A prefix without '+' gives a one-element array, and indexing [1]
                    // throws IndexOutOfRangeException. With more than one '+', only the text
                    // between the first and second '+' is kept.
                    string[] resultado = prefix.Split('+');
                    prefijo = resultado[1];
                    customerData.phone_number = prefijo + datosRegistro.cellPhone;
                    // The full name joins the first names, first surname and second surname with
                    // single spaces. A null part concatenates as empty, so a missing second
                    // surname leaves a trailing space.
                    customerData.full_name = itemCliente.cli_nombres + " " + itemCliente.cli_primer_apellido + " " + itemCliente.cli_segundo_apellido;
                    transaccion.customer_data = customerData;


                    dataString = JsonConvert.SerializeObject(transaccion);


                    using (var streamWriter = new System.IO.StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(dataString);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }

                    // Error statuses throw here and go to the catch, so the branches below see
                    // only non-error responses.
                    HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                    // Both branches return true whenever the body is non-empty, and false only for
                    // an empty body. The JSON is not parsed, so true does not tell whether the
                    // charge was approved. consultaTransaccionReferencia can read the status by
                    // the same reference.
                    if (httpResponse.StatusCode == HttpStatusCode.Created)
                    {

                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }



                        if (responseHttp != null && responseHttp != "")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }



                    }
                    else
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }

                        if (responseHttp != null && responseHttp != "")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                }




                catch (WebException e)
                {
                    // A gateway error becomes the message of a plain Exception instead of a false
                    // result, so callers must handle both outcomes.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }

        }


        /// <summary>
        /// Looks up transactions by merchant reference with GET /transactions?reference=...,
        /// authenticated with the private key. Returns the JSON body as text. The gym and branch
        /// for the merchant lookup come from datosRegistro.
        /// </summary>
        public string consultaTransaccionReferencia(string referenciaRef, eDatosRegistro datosRegistro)
        {
            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(datosRegistro.cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, 2);

            string response = "";


            if (dataWompi != null)
            {

                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;

                    // The reference is appended without URL encoding, so it must contain only
                    // URL-safe characters. Characters such as '&', '#' or spaces would change the
                    // query string sent to the gateway.
                    String api = "/transactions?reference=" + referenciaRef;

                    String url = urlPrincipal + api;

                    String publicKey = "";
                    String privateKey = "";

                    publicKey = dataWompi.identifier;
                    privateKey = dataWompi.transactionalKey;



                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "GET";

                    // The lookup authenticates with transactionalKey, just like the charge that
                    // created the transaction.
                    httpRequest.Headers["Authorization"] = "Bearer " + privateKey;

                    httpRequest.ContentType = "application/json";


                    using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                    {
                        var stream = httpResponse.GetResponseStream();
                        var sr = new System.IO.StreamReader(stream);
                        response = sr.ReadToEnd();
                        sr.Close();
                        stream.Close();

                    }

                    return response;

                }


                catch (WebException e)
                {
                    // Any HTTP error body is rethrown as the message of a plain Exception.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }




        }


        /// <summary>
        /// Posts a phone number to /tokens/nequi with the public key and returns the deserialized
        /// RespuestaTokenizacionNumeroCelWompi. The caller reads the phone token, or the gateway's
        /// error, from that object.
        /// </summary>
        public RespuestaTokenizacionNumeroCelWompi tokenizarNumeroCelularWompi(int cdgimnasio, int sucursal, string number)
        {

            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(cdgimnasio, sucursal, 2);




            TokenizarNequiWompi celular = new TokenizarNequiWompi();
            RespuestaTokenizacionNumeroCelWompi respuesta = new RespuestaTokenizacionNumeroCelWompi();
            String dataString = "";
            String responseHttp = "";

            if (dataWompi != null)
            {

                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                    String api = "/tokens/nequi";
                    String url = urlPrincipal + api;
                    String publicKey = "";
                    String privateKey = "";
                    publicKey = dataWompi.identifier;
                    privateKey = dataWompi.transactionalKey;
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "POST";
                    httpRequest.Headers["Authorization"] = "Bearer " + publicKey;
                    httpRequest.ContentType = "application/json";
                    // The number is sent exactly as received. The '+' prefix handling applies only
                    // to customer_data in the charge methods.
                    celular.phone_number = number;






                    dataString = JsonConvert.SerializeObject(celular);


                    using (var streamWriter = new System.IO.StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(dataString);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }



                    HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                    // Here the first branch expects 200 OK, whereas the card tokenization and
                    // payment source calls expect 201 Created. Either branch deserializes the body
                    // the same way, and an empty body yields null.
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }
                        respuesta = JsonConvert.DeserializeObject<RespuestaTokenizacionNumeroCelWompi>(responseHttp);

                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }



                    }
                    else
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }

                        respuesta = JsonConvert.DeserializeObject<RespuestaTokenizacionNumeroCelWompi>(responseHttp);


                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }


                catch (WebException e)
                {
                    // The gateway's error text is passed on as the message of a plain Exception.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }

        }




        /// <summary>
        /// Reads the state of a phone token with GET /tokens/nequi/{tokenCelular}, authenticated
        /// with the public key. Returns the JSON body as text for the caller to inspect.
        /// </summary>
        public String getStatusNumeroCelTokenizado(int cdgimnasio, int sucursal, String tokenCelular)
        {

            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(cdgimnasio, sucursal, 2);






            String respuestaHttp = "";

            if (dataWompi != null)
            {

                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                    // The token is appended to the path as given, so it must be URL-safe.
                    String api = "/tokens/nequi/" + tokenCelular;
                    String url = urlPrincipal + api;
                    String publicKey = "";
                    String privateKey = "";
                    publicKey = dataWompi.identifier;
                    privateKey = dataWompi.transactionalKey;
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "GET";

                    httpRequest.Headers["Authorization"] = "Bearer " + publicKey;

                    httpRequest.ContentType = "application/json";



                    using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                    {
                        var stream = httpResponse.GetResponseStream();
                        var sr = new System.IO.StreamReader(stream);
                        respuestaHttp = sr.ReadToEnd();
                        sr.Close();
                        stream.Close();

                    }

                    return respuestaHttp;

                }


                catch (WebException e)
                {
                    // Any HTTP error body becomes the message of a plain Exception, as elsewhere.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }

        }


        /// <summary>
        /// Sends the same request as crearFuentePagoWompiTarjeta, but with the phone token in the
        /// token field. The response is deserialized into RespuestaFuenteDePagoNequi.
        /// </summary>
        public RespuestaFuenteDePagoNequi crearFuentePagoWompiNequi(String tokenContrato, int cdgimnasio, int sucursal, string numeroCelTokenizado, string tipo, string email)
        {
            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(cdgimnasio, sucursal, 2);

            FuenteDePagoWompi fuentePago = new FuenteDePagoWompi();
            String dataString = "";
            String responseHttp = "";
            RespuestaFuenteDePagoNequi respuesta = new RespuestaFuenteDePagoNequi();
            if (dataWompi != null)
            {
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                    String api = "/payment_sources";
                    String url = urlPrincipal + api;
                    String privateKey = "";
                    privateKey = dataWompi.transactionalKey;
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "POST";
                    // Authenticates with the private key, like the card payment source call.
                    httpRequest.Headers["Authorization"] = "Bearer " + privateKey;
                    httpRequest.ContentType = "application/json";

                    fuentePago.type = tipo;
                    fuentePago.token = numeroCelTokenizado;
                    fuentePago.customer_email = email;
                    fuentePago.acceptance_token = tokenContrato;


                    dataString = JsonConvert.SerializeObject(fuentePago);


                    using (var streamWriter = new System.IO.StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(dataString);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }



                    HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                    // 201 Created takes the first branch, but any non-error status is still
                    // deserialized and returned.
                    if (httpResponse.StatusCode == HttpStatusCode.Created)
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }
                        respuesta = JsonConvert.DeserializeObject<RespuestaFuenteDePagoNequi>(responseHttp);
                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }

                        respuesta = JsonConvert.DeserializeObject<RespuestaFuenteDePagoNequi>(responseHttp);


                        if (respuesta != null)
                        {
                            return respuesta;
                        }
                        else
                        {
                            return null;
                        }

                    }

                }


                catch (WebException e)
                {
                    // The HTTP error body becomes the message of a plain Exception.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }
        }



        /// <summary>
        /// Posts a charge to /transactions like crearTransaccionCobroWompiTarjeta, but the body has
        /// no payment_method object and no installments. The charge is tied to the phone only
        /// through payment_source_id, which pairs it with crearFuentePagoWompiNequi.
        /// </summary>
        public bool crearTransaccionCobroWompiNequi(eDatosRegistro datosRegistro, string referencia, int automaticDebit, String tokenContrato, int payment_source_id, string amount_in_cents, string prefix, string currency)
        {
            eDataCommerce dataWompi = new eDataCommerce();
            DataCommerceBll dataCommerceB = new DataCommerceBll(datosRegistro.cdgimnasio);
            dataWompi = dataCommerceB.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, 2);
            TransaccionWompiNequi transaccion = new TransaccionWompiNequi();
            String dataString = "";
            string responseHttp = "";




            if (dataWompi != null)
            {
                try
                {


                    gim_clientes itemCliente = new gim_clientes();
                    ClientesBll clientes = new ClientesBll(datosRegistro.cdgimnasio);
                    // Uses the same two-step client lookup as the card charge. One of the two
                    // lookups must return a record before the full name is read.
                    itemCliente = clientes.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    if (itemCliente == null)
                    {
                        itemCliente = clientes.GetClienteByIdentificacionStringYGym(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    }








                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    String urlPrincipal = fun.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;

                    String api = "/transactions";

                    String url = urlPrincipal + api;



                    String publicKey = "";
                    String privateKey = "";


                    publicKey = dataWompi.identifier;
                    privateKey = dataWompi.transactionalKey;


                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.Method = "POST";

                    httpRequest.Headers["Authorization"] = "Bearer " + privateKey;
                    httpRequest.ContentType = "application/json";

                    transaccion.acceptance_token = tokenContrato;
                    // Parsed with Convert.ToInt32, so null gives 0, and non-numeric or oversized
                    // text throws outside the WebException catch.
                    transaccion.amount_in_cents = Convert.ToInt32(amount_in_cents);
                    transaccion.currency = currency;
                    transaccion.customer_email = datosRegistro.mail;

                    transaccion.payment_source_id = payment_source_id;
                    transaccion.redirect_url = null;
                    transaccion.reference = referencia;


                    Customer_dataTransaccionWompiNequi customerData = new Customer_dataTransaccionWompiNequi();
                    String prefijo = "";
                    // Same prefix rule as the card charge: "+57" yields "57", which goes in front
                    // of cellPhone, and a prefix with no '+' throws IndexOutOfRangeException.
                    string[] resultado = prefix.Split('+');
                    prefijo = resultado[1];



                    customerData.phone_number = prefijo + datosRegistro.cellPhone;
                    customerData.full_name = itemCliente.cli_nombres + " " + itemCliente.cli_primer_apellido + " " + itemCliente.cli_segundo_apellido;

                    transaccion.customer_data = customerData;


                    dataString = JsonConvert.SerializeObject(transaccion);


                    using (var streamWriter = new System.IO.StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(dataString);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }

                    HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                    // Either non-error branch returns true for any non-empty body. The JSON is not
                    // parsed, so approval has to be checked separately by reference.
                    if (httpResponse.StatusCode == HttpStatusCode.Created)
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }

                        if (responseHttp != null && responseHttp != "")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }



                    }
                    else
                    {
                        using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                        {
                            responseHttp = streamReader.ReadToEnd();
                        }

                        if (responseHttp != null && responseHttp != "")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }



                }


                catch (WebException e)
                {
                    // Gateway errors are rethrown as a plain Exception carrying the response body
                    // as its message.
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;


                    String responseText = "";

                    using (System.IO.StreamReader responseReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseText = responseReader.ReadToEnd();
                    }


                    throw new Exception(responseText);

                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }

        }

    }

}
