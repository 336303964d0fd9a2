/*
 * Wraps the Openpay .NET client for gym payments in three uses: a redirect card charge, a status
 * lookup of that charge, and a stored-card flow. Each method needs the merchant keys
 * (eDataCommerce), either passed in or loaded by gym, branch and payment method. Each method
 * builds an OpenpayAPI whose flag is true only for gateway Code "07" with PaymentGatewayID 14. The
 * redirect charge saves its Openpay id on the local transaction, and getCargoOpenpay reads it back
 * from there. The stored-card flow must run in order: crearClienteOpenPay saves the Openpay
 * customer id on the client record, crearTarjetaConToken creates a card under that customer and
 * saves its id on the PEL_Tokens row, and crearCargoOpenpay charges that card. Failures are raised
 * as Exception with a Spanish message rather than returned.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Openpay;
using Openpay.Entities;
using System;
using System.Web;
using System.Web.Script.Serialization;
using NorriVo.Core.Session;
using Openpay.Entities.Request;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay
{
    /// <summary>
    /// Each public method builds its own OpenpayAPI client and business-layer objects from its
    /// arguments, so no call relies on an earlier call on the same instance; the order between
    /// calls is carried by the database rows instead.
    /// </summary>
    public class Openpay
    {
        /// <summary>
        /// Gym code given to the constructor; the parameterless constructor leaves it at 0.
        /// </summary>
        private int _cdgimnasio = 0;
        Funciones fun = new Funciones();
        bool contador = false;
        public Openpay(int cdgimnasio)
        {            
            _cdgimnasio = cdgimnasio;
        }
        public Openpay()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Metodo de Redireccionamiento Openpay, aqui Se realiza el Charge a la tarjeta de credito
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="renueve"></param>
        /// <param name="dataComerce"></param>
        /// <param name="RedirectUrl"></param>
        /// <param name="datosRegistro"></param>
        /// <param name="pymw_Code"></param>
        /// <param name="pymw_PaymentGatewayID"></param>
        /// <returns></returns>
        public string redireccionamientoOpenpay(DatosPago dp, bool renueve, eDataCommerce dataComerce, string RedirectUrl,
            eDatosRegistro datosRegistro, string pymw_Code, int pymw_PaymentGatewayID)
        {
            // Without merchant data the method throws before any gateway call. Otherwise it
            // creates a card charge, records the charge id on the local transaction, and returns
            // charge.PaymentMethod.Url for the caller to send the member to.
            if (dataComerce != null)
            {
                try
                {
                    bool mode = false;
                    // Only gateway Code "07" together with PaymentGatewayID 14 gives true; for
                    // example Code "07" with ID 12, or Code "05" with ID 14, gives false.
                    if (pymw_Code == "07" && pymw_PaymentGatewayID == 14)
                    {
                        mode = true;
                    }
                    else
                    {
                        mode = false;
                    }
                    // Built per call from the merchant's transactional key and merchant id, with
                    // the flag chosen above as third argument.
                    OpenpayAPI api = new OpenpayAPI(dataComerce.transactionalKey, dataComerce.merchantID, mode);

                    var chargeRequest = new ChargeRequest();
                    var customer = new Customer();
                    customer.Name = dp.nameClient;
                    customer.LastName = dp.surname;
                    // Uses cellPhone unless it is exactly the empty string; a null cellPhone is
                    // passed on as null rather than falling back to phone, unlike
                    // crearClienteOpenPay, which also tests for null.
                    customer.PhoneNumber = datosRegistro.cellPhone == "" ? datosRegistro.phone : datosRegistro.cellPhone;
                    customer.Email = dp.email;
                    // The customer travels inline with this charge, carrying the local client id,
                    // instead of being an Openpay customer created beforehand as crearCargoOpenpay
                    // requires.
                    customer.Id = dp.idClient;

                    chargeRequest.Method = "card";
                    chargeRequest.Amount = dp.totalValue;
                    chargeRequest.Currency = dp.currency;
                    chargeRequest.Description = dp.namePLan;
                    // The order id is the local payment reference, the same value used below to
                    // find the transaction rows.
                    chargeRequest.OrderId = dp.reference;
                    // With Confirm set to "false" and a RedirectUrl, the value this method hands
                    // back is the charge's payment URL rather than a completed result.
                    chargeRequest.Confirm = "false";
                    chargeRequest.SendEmail = false;
                    chargeRequest.RedirectUrl = RedirectUrl;
                    chargeRequest.Customer = customer;

                    // Gateway call; a WebException thrown here is turned by the catch below into
                    // an Exception carrying the response body.
                    Charge charge = api.ChargeService.Create(chargeRequest);
                    // A null charge throws; a non-null one must also carry a non-empty id before
                    // anything is saved.
                    if (charge != null)
                    {
                        PEL_Transaccion tran = new PEL_Transaccion();
                        PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
                        // Scoped to the gym from the registration data, not to the constructor's
                        // gym code.
                        PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(datosRegistro.cdgimnasio);

                        string referencia = dp.reference;
                        // Both the transaction header and its detail row must exist for the
                        // reference, and either missing throws the same message. The detail row is
                        // only checked for presence and is not changed.
                        tran = transBll.GetTransactionByReferencia(referencia, datosRegistro.cdgimnasio);
                        if (tran == null)
                        {
                            throw new Exception("No se encontró la transacción enviada");
                        }

                        tranDet = transBll.GetTransactionDetalleByReferencia(referencia, datosRegistro.cdgimnasio);
                        if (tranDet == null)
                        {
                            throw new Exception("No se encontró la transacción enviada");
                        }

                        // An empty or null charge id throws, because the saved id is the only link
                        // getCargoOpenpay has to this charge.
                        if (charge.Id != null && charge.Id != "")
                        {
                            tran.tran_strAutorizacion_CUS = charge.Id;

                            // The URL is returned only after the charge id has been saved; if the
                            // update reports false, the method throws instead, even though the
                            // charge already exists at Openpay.
                            if (transBll.updateTransaction(tran))
                            {
                                return charge.PaymentMethod.Url;
                            }
                            else
                            {
                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción");
                            }
                        }
                        else
                        {
                            throw new Exception("El id de la Transacción de Openpay esta vació o viene con un valor nulo");
                        }
                    }
                    else
                    {
                        throw new Exception("No hubo respuesta en la Api de Openpay");
                    }
                }
                catch (System.Net.WebException ex)
                {
                    var response = ex.Response as System.Net.HttpWebResponse;
                    string responseFromServer = "";
                    using (System.IO.StreamReader reader =
                          new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseFromServer = reader.ReadToEnd();
                    }
                    throw new Exception(responseFromServer);
                }
            }
            else
            {
                throw new Exception("No se encontraron los datos del Comercio");
            }
        }
        /// <summary>
        /// Metodo que obtiene una transaccion Openpay de una pasarela en especifico
        /// Doc: http://www.openpay.co/docs/api/?php#get-charges-data
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="BranchID"></param>
        /// <param name="idOpenpay"></param>
        /// <param name="referencia"></param>
        /// <returns></returns>
        public RepuestaGetCargoOpenpay getCargoOpenpay(int cdgimnasio, int BranchID, string idOpenpay, string referencia, int automaticDebit)
        {

            // Merchant data is chosen by gym, branch and automaticDebit, which is passed as the
            // payment-method argument. The checks then run in a fixed order (gateway row, merchant
            // data, transaction rows), and each missing piece throws its own message.
            eDataCommerce dataComerce = new eDataCommerce();
            DataCommerceBll dataComerceBll = new DataCommerceBll(cdgimnasio);
            dataComerce = dataComerceBll.getByGymBranchPaymentMethod(cdgimnasio, BranchID, automaticDebit);
            PaymentGatewayBll payGateWayBll = new PaymentGatewayBll(cdgimnasio);
            PaymentGateway payGateW = new PaymentGateway();
            payGateW = payGateWayBll.getPaymenGatewayByGym(cdgimnasio);
            if (payGateW != null)
            {
                if (dataComerce != null)
                {

                    PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(cdgimnasio);

                    PEL_Transaccion tran = new PEL_Transaccion();
                    PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();

                    // The header is read with GetTransactionByReferenciaSIN_BIT, while
                    // redireccionamientoOpenpay uses GetTransactionByReferencia. Its
                    // tran_strAutorizacion_CUS must hold the charge id that method stored.
                    tran = transBll.GetTransactionByReferenciaSIN_BIT(referencia, cdgimnasio);
                    tranDet = transBll.GetTransactionDetalleByReferencia(referencia, cdgimnasio);
                    if (tran != null && tranDet != null)
                    {
                        bool mode = false;
                        // Same rule as elsewhere: true only for Code "07" with PaymentGatewayID
                        // 14.
                        if(payGateW.Code=="07" && payGateW.PaymentGatewayID==14)
                        {
                            mode = true;
                        }else
                        {
                            mode = false;
                        }
                        OpenpayAPI api = new OpenpayAPI(dataComerce.transactionalKey, dataComerce.merchantID, mode);

                        // The charge is then fetched with no customer id, by the charge id saved
                        // in tran_strAutorizacion_CUS.
                        RepuestaGetCargoOpenpay repResponse = new RepuestaGetCargoOpenpay();
                        //Doc: http://www.openpay.co/docs/api/?php#get-charges-data

                        Charge charge = api.ChargeService.Get(null, tran.tran_strAutorizacion_CUS);
                        if (charge != null)
                        {
                            // Only the status, card brand, bank name and a currency are passed
                            // back; the amount and other charge fields are not.
                            repResponse.respuestaStatus = charge.Status;
                            // A charge with no Card, which can happen before the member finishes
                            // the redirect, leaves brand and bank_name unset.
                            repResponse.brand = charge.Card != null ? charge.Card.Brand : null;
                            repResponse.bank_name = charge.Card != null ? charge.Card.BankName : null;
                            // Currency depends on gateway Code alone, not on PaymentGatewayID.
                            // Code "07" gives "MXN" even when the ID is not 14 and the flag above
                            // is false; any other code gives an empty string.
                            if (payGateW.Code == "07")
                            {
                                repResponse.currency = "MXN";
                            }else
                            {
                                repResponse.currency = "";
                            }

                            return repResponse;
                        }
                        else
                        {
                            throw new Exception("No hubo respuesta en la Api de Openpay al consultar la Transacción");
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontró la transacción enviada");
                    }
                }
                else
                {
                    throw new Exception("No hay datos de comercio configurados");
                }
            }
            else
            {
                throw new Exception("No se encontro pasarela configurada");
            }
                       
        }
        /// <summary>
        ///Crea un Cliente en OpenPay para que se le generen una tarjeta tokenizada asociada
        /// </summary>
        /// <param name="datosRegistro"></param>
        /// <param name="renueve"></param>
        /// <param name="deviceSessionId"></param>
        /// <param name="tarjetaTokenizada"></param>
        /// <param name="datosPagoOpenpay"></param>
        /// <returns></returns>
        public bool crearClienteOpenPay(eDatosRegistro datosRegistro, bool renueve, string deviceSessionId, string tarjetaTokenizada, DatosPagoOpenpay datosPagoOpenpay, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            // Merchant data is selected by gym, branch and metodoPago converted to an int.
            DataCommerceBll dataComerceBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce dataComerce = new eDataCommerce();
            dataComerce = dataComerceBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));
            PaymentGatewayBll payGateWayBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway payGateW = new PaymentGateway();
            payGateW = payGateWayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);
            // Receives the Openpay customer id once the gateway has created the customer.
            string id_customer_creado = "";

            if (dataComerce != null)
            {
                bool mode = false;
                if (payGateW.Code == "07" && payGateW.PaymentGatewayID == 14)
                {
                    mode = true;
                }
                else
                {
                    mode = false;
                }
                OpenpayAPI api = new OpenpayAPI(dataComerce.transactionalKey, dataComerce.merchantID, mode);
                // A new Openpay customer is created on every call, with RequiresAccount false and
                // no ExternalId. Nothing here checks whether the client already has an ID_Openpay,
                // so a repeated call overwrites the stored id with a new one.
                var customer = new Customer();
                customer.ExternalId = null;
                customer.Name = datosRegistro.nameClient;
                customer.LastName = datosRegistro.lastName;
                customer.Email = datosPagoOpenpay.email;
                // cellPhone is sent unless it is null or empty, in which case phone is sent.
                customer.PhoneNumber = (datosRegistro.cellPhone == "" || datosRegistro.cellPhone == null) ? datosRegistro.phone : datosRegistro.cellPhone;
                customer.RequiresAccount = false;
                // The local variable is replaced by the object the gateway returns, whose Id is
                // the customer id assigned by Openpay.
                customer = api.CustomerService.Create(customer);

                if (customer != null)
                {
                    id_customer_creado = customer.Id;

                    gim_clientes cliente = new gim_clientes();
                    ClientesBll clienteBll = new ClientesBll(datosRegistro.cdgimnasio);
                    // The local client is found by the identification on the transaction detail;
                    // the second lookup runs only when the first returns null.
                    cliente = clienteBll.GetClienteByIdentificacion(TranDet.det_strIdentificacion, datosRegistro.cdgimnasio);
                    if (cliente == null)
                    {
                        cliente = clienteBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, datosRegistro.cdgimnasio);
                    }

                    // This stored id is what crearTarjetaConToken and crearCargoOpenpay pass to
                    // Openpay as the customer, so this step must succeed before either of them.
                    cliente.ID_Openpay = id_customer_creado;

                    // True is returned only after the local update succeeds; a failed update
                    // throws even though the Openpay customer already exists.
                    if (clienteBll.UpdateCliente(cliente))
                    {
                        return true;
                    }else
                    {
                        throw new Exception("No se pudo actualizar el ID_Openpay del cliente en la tabla gim_clientes");
                    }
                }else
                {
                    throw new Exception("No se pudo crear el cliente en la pasarela Openpay");
                }
            }
            else
            {
                throw new Exception("No se encontraron los datos del Comercio");
            }
        }        
        /// <summary>
        /// Crear una tarjeta tokenizada en OpenPay de un cliente
        /// </summary>
        /// <param name="datosRegistro"></param>
        /// <param name="renueve"></param>
        /// <param name="deviceSessionId"></param>
        /// <param name="tarjetaTokenizada"></param>
        /// <param name="datosPagoOpenpay"></param>
        /// <returns></returns>
        public bool crearTarjetaConToken(eDatosRegistro datosRegistro, bool renueve, string deviceSessionId, string tarjetaTokenizada, DatosPagoOpenpay datosPagoOpenpay, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            // id_customer_creado receives the card id returned by CardService.Create below.
            string id_customer_creado = "";
            DataCommerceBll dataComerceBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce dataComerce = new eDataCommerce();
            dataComerce = dataComerceBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));
            PaymentGatewayBll payGateWayBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway payGateW = new PaymentGateway();
            payGateW = payGateWayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);
            // Unlike crearClienteOpenPay, the local client must be found here, because the card is
            // created under its ID_Openpay.
            if (dataComerce != null)
            {
                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll(datosRegistro.cdgimnasio);
                cliente = clienteBll.GetClienteByIdentificacion(TranDet.det_strIdentificacion, datosRegistro.cdgimnasio);
                if (cliente == null)
                {
                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, datosRegistro.cdgimnasio);
                }
                if (cliente != null)
                {
                    bool mode = false;
                    // Same mode rule: true only for Code "07" with PaymentGatewayID 14.
                    if (payGateW.Code == "07" && payGateW.PaymentGatewayID == 14)
                    {
                        mode = true;
                    }
                    else
                    {
                        mode = false;
                    }

                    OpenpayAPI api = new OpenpayAPI(dataComerce.transactionalKey, dataComerce.merchantID, mode);
                    var tarjeta = new Card();
                    // The card is built from the token string and the device session id, and it is
                    // created under the Openpay customer id that crearClienteOpenPay stored on the
                    // client.
                    tarjeta.TokenId = tarjetaTokenizada;
                    tarjeta.DeviceSessionId = deviceSessionId;
                    tarjeta = api.CardService.Create(cliente.ID_Openpay, tarjeta);

                    if (tarjeta != null)
                    {
                        id_customer_creado = tarjeta.Id;
                        // A card object without an id throws, because that id is what gets saved
                        // for the later charge.
                        if (id_customer_creado != null && id_customer_creado != "")
                        {
                            PEL_Tokens token = new PEL_Tokens();
                            PEL_TokenBll tokenBll = new PEL_TokenBll();
                            // The PEL_Tokens row is found by the same token string sent to
                            // Openpay. crearCargoOpenpay later finds the same row by that string
                            // and charges its idTarjetaConTokenOPENPAY.
                            token = tokenBll.GetTokenByIdToken_SINBIT(tarjetaTokenizada);


                            if (token != null)
                            {
                                // Success needs both the Openpay card and the local update; if the
                                // update fails, the card already exists at Openpay and the method
                                // throws.
                                if (tokenBll.updateToken_ID_TOKEN_TARJETA_OPENPAY(token, id_customer_creado))
                                {
                                    return true;
                                }
                                else
                                {
                                    throw new Exception("No se puedo actualizar el token con tarjeta: " + id_customer_creado + " asociado al cliente en Openpay");
                                }
                            }
                            else
                            {
                                throw new Exception("No se encontre el token: " + tarjetaTokenizada + " en la tabla de PEL_Tokens de SYLATO");
                            }
                        }
                        else
                        {
                            throw new Exception("No llego el token con tarjeta por parte del Api de Openpay");
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo crear un token con tarjeta para el cliente: " + cliente.cli_identifiString + " en la pasarela Openpay");
                    }
                }
                else
                {
                    throw new Exception("No se encontro el cliente en SYLATO");
                }
            }
            else
            {
                throw new Exception("No se encontraron los datos del Comercio");
            }
        }
        /// <summary>
        /// Genera la Transacción de Cobro con la tarjeta tokenizada de OpenPay
        /// </summary>
        /// <param name="datosRegistro"></param>
        /// <param name="renueve"></param>
        /// <param name="deviceSessionId"></param>
        /// <param name="tarjetaTokenizada"></param>
        /// <param name="datosPagoOpenpay"></param>
        /// <returns></returns>
        public RespuestaTransaccionCobroOp crearCargoOpenpay(eDatosRegistro datosRegistro, bool renueve, string deviceSessionId, string tarjetaTokenizada, DatosPagoOpenpay datosPagoOpenpay, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, string referenciaRef)
        {
            // Charges the card stored by crearTarjetaConToken. The token row supplies the card id
            // and the local client supplies the Openpay customer id, so both earlier steps must
            // have run for this token and client.
            RespuestaTransaccionCobroOp respuesta = new RespuestaTransaccionCobroOp();
            DataCommerceBll dataComerceBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce dataComerce = new eDataCommerce();
            dataComerce = dataComerceBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));
            PaymentGatewayBll payGateWayBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway payGateW = new PaymentGateway();
            payGateW = payGateWayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);
            if (dataComerce != null)
            {
                PEL_Tokens token = new PEL_Tokens();
                PEL_TokenBll tokenBll = new PEL_TokenBll();
                token = tokenBll.GetTokenByIdToken_SINBIT(tarjetaTokenizada);


                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll(datosRegistro.cdgimnasio);
                cliente = clienteBll.GetClienteByIdentificacion(TranDet.det_strIdentificacion, datosRegistro.cdgimnasio);
                if (cliente == null)
                {
                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, datosRegistro.cdgimnasio);
                }
                // If no token row matches the token string, the method throws before any gateway
                // call.
                if (token != null)
                {
                    bool mode = false;
                    if (payGateW.Code == "07" && payGateW.PaymentGatewayID == 14)
                    {
                        mode = true;
                    }
                    else
                    {
                        mode = false;
                    }
                    OpenpayAPI api = new OpenpayAPI(dataComerce.transactionalKey, dataComerce.merchantID, mode);

                    var chargeRequest = new ChargeRequest();
                    chargeRequest.Method = "card";
                    // SourceId is the card id kept on the token row.
                    chargeRequest.SourceId = token.idTarjetaConTokenOPENPAY;
                    chargeRequest.Amount = Convert.ToDecimal(datosPagoOpenpay.totalValue);
                    chargeRequest.Currency = datosPagoOpenpay.currency;
                    // Joins the business name and plan name with one space; for example "A" and
                    // "B" give "A B".
                    chargeRequest.Description = datosPagoOpenpay.NombreEmpresa +" "+ datosPagoOpenpay.namePLan;
                    // The order id is the referenciaRef argument, not a value read from Tran.
                    chargeRequest.OrderId = referenciaRef;
                    chargeRequest.DeviceSessionId = deviceSessionId;
                    // Capture true asks Openpay to capture the charge at once rather than only
                    // authorise it.
                    chargeRequest.Capture = true;
                    // The charge is created under the client's ID_Openpay, so it depends on
                    // crearClienteOpenPay having stored one for this client.
                    Charge charge = api.ChargeService.Create(cliente.ID_Openpay, chargeRequest);

                    if (charge != null)
                    { 
                        // status, id, brand, bank_name and order_id come from the returned charge.
                        // currency echoes the requested currency rather than a value read back
                        // from the charge, and bank_name and BankName both receive the card's bank
                        // name.
                        respuesta.status = charge.Status;
                        respuesta.id = charge.Id;
                        respuesta.brand = charge.Card.Brand;
                        respuesta.bank_name = charge.Card.BankName;
                        respuesta.order_id = charge.OrderId;
                        respuesta.currency = datosPagoOpenpay.currency;
                        respuesta.BankName = charge.Card.BankName;
                        return respuesta;
                    }
                    else
                    {
                        throw new Exception("No se pudo crear el la Transacción de cobro(Cargo) en el Api de Openpay");
                    }
                }
                else
                {
                    throw new Exception("No se encontre el token: " + tarjetaTokenizada + " en la tabla de PEL_Tokens de SYLATO");
                }
            }
            else
            {
                throw new Exception("No se encontraron los datos del Comercio");
            }
        }

        #region SESION_CLIENTES


        /// <summary>
        ///Crea un Cliente en OpenPay para que se le generen una tarjeta tokenizada asociada
        /// </summary>
        /// <param name="objSession"></param>
        /// <param name="deviceSessionId"></param>
        /// <param name="tarjetaTokenizada"></param>
        /// <param name="datosPagoOpenpay"></param>
        /// <returns></returns>
        public bool crearClienteOpenPaySESIONCLIENTES(ObjSession objSession, string deviceSessionId, string tarjetaTokenizada, DatosPagoOpenpay datosPagoOpenpay, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            // Same steps as crearClienteOpenPay, but gym and branch come from the session object
            // and the payment method is fixed at 2 instead of coming from registration data.
            DataCommerceBll dataComerceBll = new DataCommerceBll(objSession.cdgimnasio);
            eDataCommerce dataComerce = new eDataCommerce();
            dataComerce = dataComerceBll.getByGymBranchPaymentMethod(objSession.cdgimnasio, objSession.IdSucursal, 2);
            PaymentGatewayBll payGateWayBll = new PaymentGatewayBll(objSession.cdgimnasio);
            PaymentGateway payGateW = new PaymentGateway();
            payGateW = payGateWayBll.getPaymenGatewayByGym(objSession.cdgimnasio);
            string id_customer_creado = "";

            if (dataComerce != null)
            {
                bool mode = false;
                if (payGateW.Code == "07" && payGateW.PaymentGatewayID == 14)
                {
                    mode = true;
                }
                else
                {
                    mode = false;
                }
                OpenpayAPI api = new OpenpayAPI(dataComerce.transactionalKey, dataComerce.merchantID, mode);
                var customer = new Customer();
                customer.ExternalId = null;
                // Name and first surname come from the session user; the email comes from the
                // payment data.
                customer.Name = objSession.NombreUsuario;
                customer.LastName = objSession.Apellido1;
                customer.Email = datosPagoOpenpay.email;
                // Only Celular is used: null or empty gives an empty phone, with no fallback to
                // another number.
                customer.PhoneNumber = (datosPagoOpenpay.Celular == "" || datosPagoOpenpay.Celular == null) ? "" : datosPagoOpenpay.Celular;
                customer.RequiresAccount = false;
                customer = api.CustomerService.Create(customer);

                if (customer != null)
                {
                    id_customer_creado = customer.Id;

                    gim_clientes cliente = new gim_clientes();
                    ClientesBll clienteBll = new ClientesBll(objSession.cdgimnasio);
                    cliente = clienteBll.GetClienteByIdentificacion(TranDet.det_strIdentificacion, objSession.cdgimnasio);
                    if (cliente == null)
                    {
                        cliente = clienteBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, objSession.cdgimnasio);
                    }

                    // This stored id is the customer that crearTarjetaConTokenSESIONCLIENTES and
                    // crearCargoOpenpay later send to Openpay.
                    cliente.ID_Openpay = id_customer_creado;

                    if (clienteBll.UpdateCliente(cliente))
                    {
                        return true;
                    }
                    else
                    {
                        throw new Exception("No se pudo actualizar el ID_Openpay del cliente en la tabla gim_clientes");
                    }
                }
                else
                {
                    throw new Exception("No se pudo crear el cliente en la pasarela Openpay");
                }
            }
            else
            {
                throw new Exception("No se encontraron los datos del Comercio");
            }
        }        
        /// <summary>
        /// Guarda Tarjeta generada Openpay
        /// </summary>
        /// <param name="objSession"></param>
        /// <param name="deviceSessionId"></param>
        /// <param name="tarjetaTokenizada"></param>
        /// <param name="datosPagoOpenpay"></param>
        /// <returns></returns>
        public bool crearTarjetaConTokenSESIONCLIENTES(ObjSession objSession, string deviceSessionId, string tarjetaTokenizada, DatosPagoOpenpay datosPagoOpenpay, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            // Session counterpart of crearTarjetaConToken. Merchant data is chosen with payment
            // method 2 and with gym and branch from the session; the rest of the flow is the same.
            string id_customer_creado = "";
            DataCommerceBll dataComerceBll = new DataCommerceBll(objSession.cdgimnasio);
            eDataCommerce dataComerce = new eDataCommerce();
            dataComerce = dataComerceBll.getByGymBranchPaymentMethod(objSession.cdgimnasio, objSession.IdSucursal, 2);
            PaymentGatewayBll payGateWayBll = new PaymentGatewayBll(objSession.cdgimnasio);
            PaymentGateway payGateW = new PaymentGateway();
            payGateW = payGateWayBll.getPaymenGatewayByGym(objSession.cdgimnasio);
            if (dataComerce != null)
            {
                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll(objSession.cdgimnasio);
                cliente = clienteBll.GetClienteByIdentificacion(TranDet.det_strIdentificacion, objSession.cdgimnasio);
                if (cliente == null)
                {
                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, objSession.cdgimnasio);
                }
                // The client must already carry an ID_Openpay, stored by
                // crearClienteOpenPaySESIONCLIENTES or crearClienteOpenPay, because the card is
                // created under it.
                if (cliente != null)
                {
                    bool mode = false;
                    if (payGateW.Code == "07" && payGateW.PaymentGatewayID == 14)
                    {
                        mode = true;
                    }
                    else
                    {
                        mode = false;
                    }

                    OpenpayAPI api = new OpenpayAPI(dataComerce.transactionalKey, dataComerce.merchantID, mode);
                    var tarjeta = new Card();
                    tarjeta.TokenId = tarjetaTokenizada;
                    tarjeta.DeviceSessionId = deviceSessionId;
                    // The returned object replaces the request; its Id is the Openpay card id.
                    tarjeta = api.CardService.Create(cliente.ID_Openpay, tarjeta);

                    if (tarjeta != null)
                    {
                        id_customer_creado = tarjeta.Id;
                        if (id_customer_creado != null && id_customer_creado != "")
                        {
                            PEL_Tokens token = new PEL_Tokens();
                            PEL_TokenBll tokenBll = new PEL_TokenBll();
                            token = tokenBll.GetTokenByIdToken_SINBIT(tarjetaTokenizada);


                            if (token != null)
                            {
                                // The card id is written onto the PEL_Tokens row found by the
                                // token string, where crearCargoOpenpay reads it as the charge
                                // source.
                                if (tokenBll.updateToken_ID_TOKEN_TARJETA_OPENPAY(token, id_customer_creado))
                                {
                                    return true;
                                }
                                else
                                {
                                    throw new Exception("No se puedo actualizar el token con tarjeta: " + id_customer_creado + " asociado al cliente en Openpay");
                                }
                            }
                            else
                            {
                                throw new Exception("No se encontre el token: " + tarjetaTokenizada + " en la tabla de PEL_Tokens de SYLATO");
                            }
                        }
                        else
                        {
                            throw new Exception("No llego el token con tarjeta por parte del Api de Openpay");
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo crear un token con tarjeta para el cliente: " + cliente.cli_identifiString + " en la pasarela Openpay");
                    }
                }
                else
                {
                    throw new Exception("No se encontro el cliente en SYLATO");
                }
            }
            else
            {
                throw new Exception("No se encontraron los datos del Comercio");
            }
        }

        #endregion


    }
    /// <summary>
    /// Result of getCargoOpenpay. brand and bank_name are null when the charge has no card, and
    /// currency is "MXN" for gateway Code "07" and empty otherwise.
    /// </summary>
    public class RepuestaGetCargoOpenpay
    {
        public string respuestaStatus { get; set; }
        public string brand { get; set; }
        public string bank_name { get; set; }
        public string currency { get; set; }
    }
    /// <summary>
    /// Result of crearCargoOpenpay. bank_name and BankName hold the same value, and currency is the
    /// requested currency rather than one reported by Openpay.
    /// </summary>
    public class RespuestaTransaccionCobroOp
    {
        public string id { get; set; }
        public string status { get; set; }
        public string brand{ get; set; }
        public string bank_name{ get; set; }
        public string order_id{ get; set; }
        public string currency { get; set; }
        public string BankName { get; set; }
    }
}
