// Stand-in for the MercadoPago .NET SDK's request classes (MercadoPago.Client.*), which NuGet does not serve
// here: plain data classes with the members the site sets.
using System;
using System.Collections.Generic;

namespace MercadoPago.Client
{
    /// <summary>Per-call settings; AccessToken overrides MercadoPagoConfig.AccessToken.</summary>
    public class RequestOptions
    {
        public string AccessToken { get; set; }
    }
}

namespace MercadoPago.Client.Common
{
    public class IdentificationRequest
    {
        public string Type { get; set; }
        public string Number { get; set; }
    }

    public class PhoneRequest
    {
        public string AreaCode { get; set; }
        public string Number { get; set; }
    }

    public class AddressRequest
    {
        public string ZipCode { get; set; }
        public string StreetName { get; set; }
        public string StreetNumber { get; set; }
    }
}

namespace MercadoPago.Client.Payment
{
    using MercadoPago.Client.Common;

    public class PaymentPayerRequest
    {
        /// <summary>"customer" when the payer is a saved customer.</summary>
        public string Type { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public IdentificationRequest Identification { get; set; }
    }

    public class PaymentCreateRequest
    {
        public decimal? TransactionAmount { get; set; }
        public string Token { get; set; }
        public string Description { get; set; }
        public int? Installments { get; set; }
        public string PaymentMethodId { get; set; }
        public string IssuerId { get; set; }
        public string ExternalReference { get; set; }
        public PaymentPayerRequest Payer { get; set; }
    }
}

namespace MercadoPago.Client.Customer
{
    using MercadoPago.Client.Common;

    public class CustomerDefaultAddressRequest
    {
        public string Id { get; set; }
        public string ZipCode { get; set; }
        public string StreetName { get; set; }
        public int? StreetNumber { get; set; }
    }

    public class CustomerRequest
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public PhoneRequest Phone { get; set; }
        public CustomerDefaultAddressRequest Address { get; set; }
        public string Description { get; set; }
        public IdentificationRequest Identification { get; set; }
        public IDictionary<string, object> Metadata { get; set; }
        public DateTime? DateRegistred { get; set; }
    }

    public class CustomerCardCreateRequest
    {
        public string Token { get; set; }
    }
}

namespace MercadoPago.Client.Preference
{
    using MercadoPago.Client.Common;

    public class PreferenceItemRequest
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string PictureUrl { get; set; }
        public string CurrencyId { get; set; }
        public int? Quantity { get; set; }
        public decimal? UnitPrice { get; set; }
    }

    public class PreferenceBackUrlsRequest
    {
        public string Success { get; set; }
        public string Pending { get; set; }
        public string Failure { get; set; }
    }

    public class PreferencePayerRequest
    {
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Email { get; set; }
        public PhoneRequest Phone { get; set; }
        public IdentificationRequest Identification { get; set; }
        public AddressRequest Address { get; set; }
    }

    public class PreferencePaymentTypeRequest
    {
        public string Id { get; set; }
    }

    public class PreferencePaymentMethodsRequest
    {
        public IList<PreferencePaymentTypeRequest> ExcludedPaymentTypes { get; set; }
        public int? Installments { get; set; }
        public string DefaultPaymentMethodId { get; set; }
    }

    /// <summary>A checkout preference; the site sends it on to the browser, which opens the checkout with it.</summary>
    public class PreferenceRequest
    {
        public IList<PreferenceItemRequest> Items { get; set; }
        public PreferencePayerRequest Payer { get; set; }
        public PreferenceBackUrlsRequest BackUrls { get; set; }
        public string AutoReturn { get; set; }
        public PreferencePaymentMethodsRequest PaymentMethods { get; set; }
        public string StatementDescriptor { get; set; }
        public string ExternalReference { get; set; }
    }
}
