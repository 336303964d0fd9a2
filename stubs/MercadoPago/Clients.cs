// Stand-in for the MercadoPago .NET SDK (MercadoPagoConfig, PaymentClient, CustomerClient), which NuGet does not
// serve here. It stands in for the billing service without any network: customers and cards are kept in memory
// and every payment is answered as declined (Status "rejected") unless a test's own code sets
// MercadoPagoStandIn.PaymentStatus. PaymentClient.Get finds only the payments the stand-in made.
using System;
using System.Collections.Concurrent;
using System.Threading;
using MercadoPago.Client.Customer;
using MercadoPago.Client.Payment;
using MpCustomer = MercadoPago.Resource.Customer.Customer;
using MpCustomerCard = MercadoPago.Resource.Customer.CustomerCard;
using MpPayment = MercadoPago.Resource.Payment.Payment;

namespace MercadoPago.Config
{
    public static class MercadoPagoConfig
    {
        /// <summary>Access token used by the clients when a call gives none.</summary>
        public static string AccessToken { get; set; }
    }
}

namespace MercadoPago
{
    /// <summary>Settings of the stand-in. Only tests change them; the site never does.</summary>
    public static class MercadoPagoStandIn
    {
        private static string _paymentStatus = "rejected";
        private static string _paymentStatusDetail = "cc_rejected_other_reason";

        /// <summary>Status every new payment gets: "rejected" (declined) unless a test sets another.</summary>
        public static string PaymentStatus
        {
            get { return _paymentStatus; }
            set { _paymentStatus = value; }
        }

        public static string PaymentStatusDetail
        {
            get { return _paymentStatusDetail; }
            set { _paymentStatusDetail = value; }
        }

        /// <summary>Puts the stand-in back as it starts: payments declined, nothing stored.</summary>
        public static void Reset()
        {
            _paymentStatus = "rejected";
            _paymentStatusDetail = "cc_rejected_other_reason";
            StandInStore.Payments.Clear();
            StandInStore.Customers.Clear();
        }
    }

    internal static class StandInStore
    {
        private static long _lastPaymentId = 1000000000;

        public static readonly ConcurrentDictionary<long, MpPayment> Payments = new ConcurrentDictionary<long, MpPayment>();
        public static readonly ConcurrentDictionary<string, MpCustomer> Customers = new ConcurrentDictionary<string, MpCustomer>();

        public static long NextPaymentId()
        {
            return Interlocked.Increment(ref _lastPaymentId);
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 20);
        }

        public static void RequireToken(MercadoPago.Client.RequestOptions options)
        {
            string token = options != null && !string.IsNullOrEmpty(options.AccessToken)
                ? options.AccessToken : MercadoPago.Config.MercadoPagoConfig.AccessToken;
            if (string.IsNullOrEmpty(token))
                throw new InvalidOperationException("MercadoPago: no access token was set.");
        }
    }
}

namespace MercadoPago.Client.Payment
{
    using MercadoPago.Client;

    public class PaymentClient
    {
        public MpPayment Create(PaymentCreateRequest request, RequestOptions requestOptions = null)
        {
            if (request == null) throw new ArgumentNullException("request");
            StandInStore.RequireToken(requestOptions);
            MpPayment payment = new MpPayment
            {
                Id = StandInStore.NextPaymentId(),
                Status = MercadoPagoStandIn.PaymentStatus ?? "rejected",
                StatusDetail = MercadoPagoStandIn.PaymentStatusDetail,
                TransactionAmount = request.TransactionAmount,
                Installments = request.Installments,
                Description = request.Description,
                PaymentMethodId = request.PaymentMethodId,
                IssuerId = request.IssuerId,
                ExternalReference = request.ExternalReference,
                DateCreated = DateTime.Now,
            };
            StandInStore.Payments[payment.Id.Value] = payment;
            return payment;
        }

        /// <summary>The payment with that id, or null when the stand-in made none.</summary>
        public MpPayment Get(long id, RequestOptions requestOptions = null)
        {
            StandInStore.RequireToken(requestOptions);
            MpPayment payment;
            return StandInStore.Payments.TryGetValue(id, out payment) ? payment : null;
        }
    }
}

namespace MercadoPago.Client.Customer
{
    using MercadoPago.Client;

    public class CustomerClient
    {
        public MpCustomer Create(CustomerRequest request, RequestOptions requestOptions = null)
        {
            if (request == null) throw new ArgumentNullException("request");
            StandInStore.RequireToken(requestOptions);
            MpCustomer customer = new MpCustomer
            {
                Id = StandInStore.NewId(),
                FirstName = request.FirstName,
                LastName = request.LastName,
                Email = request.Email,
                Description = request.Description,
                DateCreated = DateTime.Now,
            };
            StandInStore.Customers[customer.Id] = customer;
            return customer;
        }

        /// <summary>Saves a card token for a customer the stand-in made; the card's digits are not known here.</summary>
        public MpCustomerCard CreateCard(string customerId, CustomerCardCreateRequest request, RequestOptions requestOptions = null)
        {
            if (request == null) throw new ArgumentNullException("request");
            StandInStore.RequireToken(requestOptions);
            if (customerId == null || !StandInStore.Customers.ContainsKey(customerId))
                throw new InvalidOperationException("MercadoPago: customer not found.");
            return new MpCustomerCard
            {
                Id = StandInStore.NewId(),
                CustomerId = customerId,
                LastFourDigits = "",
                DateCreated = DateTime.Now,
            };
        }
    }
}
