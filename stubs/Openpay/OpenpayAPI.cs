// Stand-in for the Openpay .NET client (OpenpayAPI and its Customer/Card/Charge services), which NuGet does not
// serve here. It stands in for the billing service without any network: customers and cards are kept in memory,
// and every charge is answered as declined (Status "failed") unless a test's own code sets
// OpenpayStandIn.ChargeStatus. A redirect charge (Confirm "false" with a RedirectUrl) gets the RedirectUrl back
// as its payment page, so the payer lands at once on the site's answer page, which looks the charge up.
using System;
using System.Collections.Concurrent;
using Openpay.Entities;
using Openpay.Entities.Request;

namespace Openpay
{
    /// <summary>Settings of the stand-in. Only tests change them; the site never does.</summary>
    public static class OpenpayStandIn
    {
        private static string _chargeStatus = "failed";

        /// <summary>Status every new charge gets: "failed" (declined) unless a test sets another.</summary>
        public static string ChargeStatus
        {
            get { return _chargeStatus; }
            set { _chargeStatus = value; }
        }

        /// <summary>Puts the stand-in back as it starts: charges declined, nothing stored.</summary>
        public static void Reset()
        {
            _chargeStatus = "failed";
            Store.Customers.Clear();
            Store.Cards.Clear();
            Store.Charges.Clear();
        }
    }

    internal static class Store
    {
        public static readonly ConcurrentDictionary<string, Customer> Customers = new ConcurrentDictionary<string, Customer>();
        public static readonly ConcurrentDictionary<string, Card> Cards = new ConcurrentDictionary<string, Card>();
        public static readonly ConcurrentDictionary<string, Charge> Charges = new ConcurrentDictionary<string, Charge>();

        public static string NewId(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 18);
        }
    }

    public class OpenpayAPI
    {
        public OpenpayAPI(string apiKey, string merchantId, bool production = false)
        {
            if (string.IsNullOrEmpty(apiKey)) throw new ArgumentNullException("apiKey");
            if (string.IsNullOrEmpty(merchantId)) throw new ArgumentNullException("merchantId");
            ApiKey = apiKey;
            MerchantId = merchantId;
            Production = production;
            CustomerService = new CustomerService();
            CardService = new CardService();
            ChargeService = new ChargeService();
        }

        public string ApiKey { get; private set; }
        public string MerchantId { get; private set; }
        public bool Production { get; set; }

        public CustomerService CustomerService { get; private set; }
        public CardService CardService { get; private set; }
        public ChargeService ChargeService { get; private set; }
    }

    public class CustomerService
    {
        public Customer Create(Customer customer)
        {
            if (customer == null) throw new ArgumentNullException("customer");
            Customer created = new Customer
            {
                Id = Store.NewId("c"),
                ExternalId = customer.ExternalId,
                Name = customer.Name,
                LastName = customer.LastName,
                Email = customer.Email,
                PhoneNumber = customer.PhoneNumber,
                RequiresAccount = customer.RequiresAccount,
            };
            Store.Customers[created.Id] = created;
            return created;
        }
    }

    public class CardService
    {
        /// <summary>Saves a card from a token for a customer. The stand-in knows no bank: Brand and BankName stay empty.</summary>
        public Card Create(string customerId, Card card)
        {
            if (card == null) throw new ArgumentNullException("card");
            Card created = new Card
            {
                Id = Store.NewId("k"),
                TokenId = card.TokenId,
                DeviceSessionId = card.DeviceSessionId,
                Brand = card.Brand ?? "",
                BankName = card.BankName ?? "",
                CustomerId = customerId,
            };
            Store.Cards[created.Id] = created;
            return created;
        }
    }

    public class ChargeService
    {
        public Charge Create(ChargeRequest request)
        {
            return Create(null, request);
        }

        public Charge Create(string customerId, ChargeRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            Card source = null;
            if (request.SourceId != null) Store.Cards.TryGetValue(request.SourceId, out source);
            string status = OpenpayStandIn.ChargeStatus ?? "failed";
            Charge charge = new Charge
            {
                Id = Store.NewId("tr"),
                Status = status,
                Amount = request.Amount,
                Currency = request.Currency,
                Description = request.Description,
                OrderId = request.OrderId,
                CustomerId = customerId ?? (request.Customer == null ? null : request.Customer.Id),
                ErrorMessage = status == "failed" ? "The card was declined." : null,
                Card = new Card
                {
                    Id = source == null ? request.SourceId : source.Id,
                    Brand = source == null ? "" : source.Brand,
                    BankName = source == null ? "" : source.BankName,
                    CustomerId = customerId,
                },
                PaymentMethod = new PaymentMethod { Type = "card" },
            };
            if (string.Equals(request.Confirm, "false", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(request.RedirectUrl))
            {
                charge.PaymentMethod.Type = "redirect";
                charge.PaymentMethod.Url = request.RedirectUrl;
            }
            Store.Charges[charge.Id] = charge;
            return charge;
        }

        /// <summary>The charge with that id, or null when the stand-in made none.</summary>
        public Charge Get(string customerId, string chargeId)
        {
            Charge charge;
            if (chargeId != null && Store.Charges.TryGetValue(chargeId, out charge)) return charge;
            return null;
        }
    }
}
