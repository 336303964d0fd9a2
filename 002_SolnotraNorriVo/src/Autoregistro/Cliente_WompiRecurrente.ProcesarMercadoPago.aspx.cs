/*
 * Charges a card token through the MercadoPago SDK and registers a customer that keeps the same
 * token as a saved card. ProcesarMercadoPagoTest charges first, using the caller's checkout data,
 * then creates a customer from fixed sample data and attaches the card, and returns both results
 * in one RespuestaCheckoutApi. ProcesarMercadoPagoToken works in the reverse order: it creates the
 * customer and card first, then makes a fixed single-installment charge with a "customer" payer.
 * Both methods set the SDK's global access token before any client call. Both turn an HTTP
 * WebException into a plain Exception whose message is the raw response body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using NorriVo.Core.Entidades;
using System.Web.UI.HtmlControls;
using MercadoPago.Client.Common;
using MercadoPago.Client.Customer;
using MercadoPago.Client.Payment;
using MercadoPago.Config;
using MercadoPago.Resource.Customer;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Web method called from the page's script, so the JSON sent by the browser binds to
        /// DatosCheckoutApi.
        /// </summary>
        [WebMethod]
        public static RespuestaCheckoutApi ProcesarMercadoPagoTest(DatosCheckoutApi dato)
        {
            try
            {
                var resp = new RespuestaCheckoutApi();
                MercadoPagoConfig.AccessToken = "TEST-ACCESS-TOKEN-PLACEHOLDER";

                // Checkout fields map one to one onto the payment request, and only the
                // identification number is set, not its type; Convert.ToDecimal throws before any
                // remote call when the amount can't be converted.
                var payment = new PaymentCreateRequest()
                {
                    TransactionAmount = Convert.ToDecimal(dato.transaction_amount),
                    Token = dato.token,
                    Description = dato.description,
                    Installments = dato.installments,
                    PaymentMethodId = dato.payment_method_id,
                    Payer = new PaymentPayerRequest
                    {
                        Email = dato.payer.email,
                        Identification = new IdentificationRequest
                        {
                            Number = dato.payer.identification.number
                        }
                    }
                };

                var client = new PaymentClient();

                // The charge is made here, before the customer step; if anything below throws,
                // this method throws too and the created payment is not returned to the caller.
                var entidad = client.Create(payment);


                CustomerCard card = new CustomerCard();
                try
                {
                    // The customer is built only from fixed sample values, and its registration
                    // date is six months before the current time; nothing from dato is used except
                    // the card token further down.
                    var customerRequest = new CustomerRequest
                    {
                        FirstName = "Test",
                        LastName = "Payer",
                        Email = "comprador.prueba@example.com",
                        Phone = new PhoneRequest
                        {
                            AreaCode = "03492",
                            Number = "123456"
                        },
                        Address = new CustomerDefaultAddressRequest
                        {
                            Id = "123",
                            ZipCode = "0000200",
                            StreetName = "Street",
                            StreetNumber = 123
                        },
                        Description = "customer description",
                        Identification = GetIdentification(null),
                        Metadata = new Dictionary<string, object>
                            {
                                { "key1", "value1" }
                            },
                        DateRegistred = DateTime.Now.AddMonths(-6)
                    };

                    var customerClient = new CustomerClient();
                    var customer = customerClient.Create(customerRequest);
                    var customerCardRequest =
                        new CustomerCardCreateRequest
                        {
                            Token = dato.token
                        };
                    // Attaches a card to the new customer's Id using the same token that was just
                    // charged.
                    card = customerClient.CreateCard(customer.Id, customerCardRequest);
                }
                catch (Exception e)
                {
                    // Any failure, including a WebException, is rewrapped here as a plain
                    // Exception with only its message, so the outer WebException handler only ever
                    // sees failures from the payment call.
                    throw new Exception(e.Message);
                }

                resp.entidad = entidad;
                resp.entidad_dos = card;
                return resp;
            }
            catch (System.Net.WebException wx)
            {
                // Reads the HTTP error body as UTF-8 and throws it as the message, so the caller
                // receives the server's reply text.
                HttpWebResponse objResponse = wx.Response as HttpWebResponse;
                string resultado = "";
                using (StreamReader sr = new StreamReader(objResponse.GetResponseStream(), Encoding.UTF8))
                {
                    resultado = sr.ReadToEnd();
                }

                throw new Exception(resultado);
            }
        }
        /// <summary>
        /// Builds the customer identification from the entries stored under the key "MLM" in
        /// SiteIdDocType and SiteIdDocNumber, whatever user is passed.
        /// </summary>
        public static IdentificationRequest GetIdentification(User user)
        {
            return new IdentificationRequest
            {
                Type = SiteIdDocType["MLM"],
                Number = SiteIdDocNumber["MLM"]
            };
        }

        /*----------------- funciones token----------*/

        [WebMethod]
        public static RespuestaCheckoutApi ProcesarMercadoPagoToken(string token)
        {
            // The amount is fixed at 100 and becomes the decimal TransactionAmount through
            // implicit conversion.
            int monto = 100;
            
            MercadoPagoConfig.AccessToken = "TEST-ACCESS-TOKEN-PLACEHOLDER";


            var client = new PaymentClient();

            CustomerCard card = new CustomerCard();
            // Declared outside the try so that its Email is still in scope when the payer is built
            // after the customer block.
            CustomerRequest customerRequest = new CustomerRequest();

            try
            {
                customerRequest = new CustomerRequest
                {
                    FirstName = "Test",
                    LastName = "Payer",
                    Email = "comprador.prueba@example.com",
                    Phone = new PhoneRequest
                    {
                        AreaCode = "03492",
                        Number = "123456"
                    },
                    Address = new CustomerDefaultAddressRequest
                    {
                        Id = "123",
                        ZipCode = "0000200",
                        StreetName = "Street",
                        StreetNumber = 123
                    },
                    Description = "customer description",
                    Identification = GetIdentification(null),
                    Metadata = new Dictionary<string, object>
                    {
                        { "key1", "value1" }
                    },
                    DateRegistred = DateTime.Now.AddMonths(-6)
                };

                var customerClient = new CustomerClient();
                var customer = new MercadoPago.Resource.Customer.Customer();

                // A WebException here turns into a plain Exception carrying the response body, so
                // the enclosing WebException handler does not see it a second time.
                try
                {
                    customer = customerClient.Create(customerRequest);
                }
                catch (System.Net.WebException wx)
                {
                    HttpWebResponse objResponse = wx.Response as HttpWebResponse;
                    string resultado = "";
                    using (StreamReader sr = new StreamReader(objResponse.GetResponseStream(), Encoding.UTF8))
                    {
                        resultado = sr.ReadToEnd();
                    }

                    throw new Exception(resultado);
                }

                var customerCardRequest =
                    new CustomerCardCreateRequest
                    {
                        Token = token
                    };
                // The card is created only after the customer exists, because it needs
                // customer.Id; a failure here also stops the method before any charge is made.
                card = customerClient.CreateCard(customer.Id, customerCardRequest);
            }
            catch (System.Net.WebException wx)
            {
                HttpWebResponse objResponse = wx.Response as HttpWebResponse;
                string resultado = "";
                using (StreamReader sr = new StreamReader(objResponse.GetResponseStream(), Encoding.UTF8))
                {
                    resultado = sr.ReadToEnd();
                }

                throw new Exception(resultado);
            }

            var resp = new RespuestaCheckoutApi();
            // The token is trimmed for the charge, but was used as received for the card; there is
            // always one installment, and the payer is typed "customer" with the sample customer's
            // email.
            var payment = new PaymentCreateRequest()
            {
                TransactionAmount = monto,
                Token = token.Trim(),
                Installments = 1,
                Payer = new PaymentPayerRequest
                {
                    Type = "customer",
                    Email = customerRequest.Email,
                }
            };
            // Reached only if the customer and card calls succeeded, so every earlier failure
            // throws before any money is charged.
            var entidad = client.Create(payment);
            resp.entidad = entidad;
            return resp;
        }
    }
}
