// Stand-in for the Openpay .NET client's entities (Openpay.Entities, Openpay.Entities.Request), which NuGet does
// not serve here: plain data classes with the members the site's Openpay wrapper reads and sets.
namespace Openpay.Entities
{
    public class Customer
    {
        public string Id { get; set; }
        public string ExternalId { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public bool RequiresAccount { get; set; }
    }

    public class Card
    {
        public string Id { get; set; }
        public string TokenId { get; set; }
        public string DeviceSessionId { get; set; }
        public string Brand { get; set; }
        public string BankName { get; set; }
        public string CustomerId { get; set; }
    }

    /// <summary>How a charge is paid; for a redirect charge, Url is the page where the payer finishes it.</summary>
    public class PaymentMethod
    {
        public string Type { get; set; }
        public string Url { get; set; }
    }

    public class Charge
    {
        public string Id { get; set; }
        /// <summary>"completed", "in_progress", "failed", ...</summary>
        public string Status { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public string OrderId { get; set; }
        public string CustomerId { get; set; }
        public string ErrorMessage { get; set; }
        public Card Card { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
    }
}

namespace Openpay.Entities.Request
{
    using Openpay.Entities;

    public class ChargeRequest
    {
        public string Method { get; set; }
        public string SourceId { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public string OrderId { get; set; }
        public string DeviceSessionId { get; set; }
        public bool Capture { get; set; }
        /// <summary>"false" leaves the charge to be finished by the payer at PaymentMethod.Url.</summary>
        public string Confirm { get; set; }
        public bool SendEmail { get; set; }
        public string RedirectUrl { get; set; }
        public Customer Customer { get; set; }
    }
}

namespace Openpay.Entities.Request
{
    /// <summary>A document attached to a request. The site names this type in a using alias only; it has no members here.</summary>
    public class Document
    {
    }
}
