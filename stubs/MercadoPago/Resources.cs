// Stand-in for the MercadoPago .NET SDK's resources (MercadoPago.Resource.*), which NuGet does not serve here:
// what the stand-in clients answer.
using System;

namespace MercadoPago.Resource.Payment
{
    public class Payment
    {
        public long? Id { get; set; }
        /// <summary>"approved", "in_process", "pending", "rejected", ...</summary>
        public string Status { get; set; }
        public string StatusDetail { get; set; }
        public decimal? TransactionAmount { get; set; }
        public int? Installments { get; set; }
        public string Description { get; set; }
        public string PaymentMethodId { get; set; }
        public string IssuerId { get; set; }
        public string ExternalReference { get; set; }
        public DateTime? DateCreated { get; set; }
    }
}

namespace MercadoPago.Resource.Customer
{
    public class Customer
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        public DateTime? DateCreated { get; set; }
    }

    public class CustomerCard
    {
        public string Id { get; set; }
        public string CustomerId { get; set; }
        public string LastFourDigits { get; set; }
        public DateTime? DateCreated { get; set; }
    }
}
