/*
 * Charges cards and stores customer cards through the MercadoPago API from page web methods.
 * ProcesarMercadoPagoTest first charges the card token from the posted checkout data. It then
 * creates a customer with fixed details, attaches the same token as a card and returns both
 * results in a RespuestaCheckoutApi. ProcesarMercadoPagoToken works the other way round: it
 * creates the fixed customer and card first, then charges a fixed amount with the token. Both set
 * the static MercadoPagoConfig.AccessToken before any client call, and GetIdentification supplies
 * the customer's document type and number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.Web.Services;
using System.IO;
using MercadoPago.Config;

using Openpay.Entities;
using NorriVo.Core.Entidades;
using MercadoPago.Http;
using MercadoPago.Resource.Customer;
using MercadoPago.Client.Customer;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Procesa un pago via MercadoPago
        /// </summary>
        /// <param name="dato">Datos necesarios para el pago ingresados por un usuario</param>
        /// <returns>Debuelve un objeto mercadopago respuesta con la respuesta a la peticion</returns>
        [WebMethod]
        public static RespuestaCheckoutApi ProcesarMercadoPagoTest(DatosCheckoutApi dato)
        {
            // A WebException anywhere in the body is rethrown as a plain Exception whose message
            // is the HTTP error response body read as UTF-8, so callers see the API's own error
            // text.
            try
            {
                RespuestaCheckoutApi respu = new RespuestaCheckoutApi();
                // AccessToken is a static setting shared by every MercadoPago client in the
                // process, so it has to be assigned before the clients below make their calls.
                MercadoPago.Config.MercadoPagoConfig.AccessToken = "<MERCADOPAGO_ACCESS_TOKEN>";

                // transaction_amount goes through Convert.ToDecimal. The payer email and
                // identification number come from dato.payer, so payer and payer.identification
                // must be present.
                MercadoPago.Client.Payment.PaymentCreateRequest paymentCreateRequest = new MercadoPago.Client.Payment.PaymentCreateRequest()
                {
                    TransactionAmount = Convert.ToDecimal(dato.transaction_amount),
                    Token = dato.token,
                    Description = dato.description,
                    Installments = dato.installments,
                    PaymentMethodId = dato.payment_method_id,
                    Payer = new MercadoPago.Client.Payment.PaymentPayerRequest
                    {
                        Email = dato.payer.email,
                        Identification = new MercadoPago.Client.Common.IdentificationRequest
                        {
                            Number = dato.payer.identification.number,
                        },
                    },
                };

                // Instanciar cliente
                MercadoPago.Client.Payment.PaymentClient client = new MercadoPago.Client.Payment.PaymentClient();

                // Crear el pago
                MercadoPago.Resource.Payment.Payment payment = client.Create(paymentCreateRequest);

                // The charge has already been created when this block runs. A failure saving the
                // customer or card is rethrown as a new Exception carrying only the message, so
                // the caller gets an error although the payment exists.
                MercadoPago.Resource.Customer.CustomerCard customerCard = new MercadoPago.Resource.Customer.CustomerCard();
                try
                {
                    // The customer data is fixed rather than taken from dato; only the card token
                    // links this customer to the payer.
                    var customerRequest = new CustomerRequest
                    {
                        FirstName = "Test",
                        LastName = "Payer",
                        Email = "pruebas@correo.example",
                        Phone = new MercadoPago.Client.Common.PhoneRequest
                        {
                            AreaCode = "03492",
                            Number = "123456",
                        },
                        Address = new CustomerDefaultAddressRequest
                        {
                            Id = "123",
                            ZipCode = "0000200",
                            StreetName = "Street",
                            StreetNumber = 123,
                        },
                        Description = "customer description",
                        Identification = GetIdentification(null),
                        Metadata = new Dictionary<string, object>() { { "key1", "value1" } },
                        DateRegistred = DateTime.Now.AddMonths(-6)
                    };

                    var customerClient = new CustomerClient();
                    // The customer is created first because CreateCard needs its Id; the card is
                    // then built from the same token used for the charge.
                    var customer = customerClient.Create(customerRequest);

                    var customerCardCreateRequest = new CustomerCardCreateRequest
                    {
                        Token = dato.token,
                    };

                    customerCard = customerClient.CreateCard(customer.Id, customerCardCreateRequest);
                }
                catch (Exception exx)
                {

                    throw new Exception(exx.Message);
                }

                // entidad holds the payment and entidad_dos the saved card.
                respu.entidad = payment;
                respu.entidad_dos = customerCard;

                return respu;
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                string datosz = "";
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    datosz = reader.ReadToEnd();
                }
                throw new Exception(datosz);
            }
        }

        /// <summary>
        /// The type and number always come from the entries under the MLM key of SiteIdDocType and
        /// SiteIdDocNumber, whatever user is passed.
        /// </summary>
        public static MercadoPago.Client.Common.IdentificationRequest GetIdentification(User user)
        {
            return new MercadoPago.Client.Common.IdentificationRequest()
            {
                Type = SiteIdDocType["MLM"],
                Number = SiteIdDocNumber["MLM"]
            };
        }

        /// <summary>
        /// Procesa un pago através del token
        /// </summary>
        /// <param name="token">Token de MercadoPago</param>
        /// <returns>Retorna una respuesta a la peticion</returns>
        [WebMethod]
        public static RespuestaCheckoutApi ProcesarMercadoPagoToken(string token)
        {
            // The charge amount is fixed at 100.0 and converted to decimal for TransactionAmount.
            Double monto = 100.0;
            MercadoPago.Config.MercadoPagoConfig.AccessToken = "<MERCADOPAGO_ACCESS_TOKEN>";


            MercadoPago.Client.Payment.PaymentClient client = new MercadoPago.Client.Payment.PaymentClient();
            MercadoPago.Resource.Customer.CustomerCard testCard = new MercadoPago.Resource.Customer.CustomerCard();
            CustomerRequest customerRequest = new CustomerRequest();

            try
            {
                // customerRequest is declared outside the try because its Email is reused later as
                // the payer email of the charge.
                customerRequest = new CustomerRequest
                {
                    FirstName = "Test",
                    LastName = "Payer",
                    Email = "pruebas@correo.example",
                    Phone = new MercadoPago.Client.Common.PhoneRequest
                    {
                        AreaCode = "03492",
                        Number = "123456",
                    },
                    Address = new CustomerDefaultAddressRequest
                    {
                        Id = "123",
                        ZipCode = "0000200",
                        StreetName = "Street",
                        StreetNumber = 123,
                    },
                    Description = "customer description",
                    Identification = GetIdentification(null),
                    Metadata = new Dictionary<string, object>() { { "key1", "value1" } },
                    DateRegistred = DateTime.Now.AddMonths(-6)
                };

                var customerClient = new CustomerClient();
                var customer = new MercadoPago.Resource.Customer.Customer();

                // The inner catch turns a WebException from customer creation into an Exception
                // carrying the response body. That new Exception is not a WebException, so the
                // outer catch handles only failures from CreateCard.
                try
                {
                    customer = customerClient.Create(customerRequest);
                }
                catch (WebException ex)
                {
                    var response = ex.Response as HttpWebResponse;

                    string datos = "";
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        datos = reader.ReadToEnd();
                    }
                    throw new Exception(datos);
                }

                var customerCardCreateRequest = new CustomerCardCreateRequest
                {
                    Token = token,
                };

                // The token is stored as a customer card before the charge below is made with it.
                testCard = customerClient.CreateCard(customer.Id, customerCardCreateRequest);
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                string datosz = "";
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    datosz = reader.ReadToEnd();
                }
                throw new Exception(datosz);
            }

            RespuestaCheckoutApi respu = new RespuestaCheckoutApi();

            // The charge uses the trimmed token, a single installment and payer type customer,
            // with the fixed customer email as the payer email.
            MercadoPago.Client.Payment.PaymentCreateRequest paymentCreateRequest = new MercadoPago.Client.Payment.PaymentCreateRequest()
            {
                TransactionAmount = Convert.ToDecimal(monto),
                Token = token.Trim(),
                Installments = 1,
                Payer = new MercadoPago.Client.Payment.PaymentPayerRequest
                {
                    Type = "customer",
                    Email = customerRequest.Email,
                },
            };

            MercadoPago.Client.Payment.PaymentClient paymentClient = new MercadoPago.Client.Payment.PaymentClient();
            // The response's entidad holds only the payment result.
            respu.entidad = paymentClient.Create(paymentCreateRequest);

            return respu;
        }
    }
}
