/*
 * Declares plain data classes for a DataFast card checkout, with no logic of their own.
 * DatosTarjetaDatafast is the nested form: it composes result, resultDetails, card, customer,
 * billing, shipping, customParameters, risk and a cart of ItemsDF. DatafastC holds similar values
 * flattened into single properties, named by joining the nested path with underscores. Every leaf
 * value is a string, amounts and counts included, so code that needs a number must parse it.
 */
using System.Collections.Generic;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFastC
{
    /// <summary>
    /// A billing address with street, postcode and country. postcode is a string, so leading zeros
    /// are kept.
    /// </summary>
    public class BillingDF
    {
        public string street1
        {
            get;
            set;
        }
        public string postcode
        {
            get;
            set;
        }
        public string country
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Wraps a single value so that it sits under customer.browserFingerprint rather than directly
    /// on the customer.
    /// </summary>
    public class BrowserFingerprintDF
    {
        public string value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Keeps the card only as bin and last4Digits, never a full number. The expiry month and year
    /// are separate strings, so a month such as "05" keeps both characters.
    /// </summary>
    public class CardDF
    {
        public string bin
        {
            get;
            set;
        }
        public string binCountry
        {
            get;
            set;
        }
        public string last4Digits
        {
            get;
            set;
        }
        public string holder
        {
            get;
            set;
        }
        public string expiryMonth
        {
            get;
            set;
        }
        public string expiryYear
        {
            get;
            set;
        }
    }

    /// <summary>
    /// items is null until assigned, so readers should check it before enumerating.
    /// </summary>
    public class CartDF
    {
        public List<ItemsDF> items
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The customer identity, contact and network data. identificationDocType and
    /// identificationDocId form a pair, and the fingerprint is nested rather than a plain string.
    /// </summary>
    public class CustomerDF
    {
        public string givenName
        {
            get;
            set;
        }
        public string surname
        {
            get;
            set;
        }
        public string middleName
        {
            get;
            set;
        }
        public string merchantCustomerId
        {
            get;
            set;
        }
        public string phone
        {
            get;
            set;
        }
        public string email
        {
            get;
            set;
        }
        public string identificationDocType
        {
            get;
            set;
        }
        public string identificationDocId
        {
            get;
            set;
        }
        public string ip
        {
            get;
            set;
        }
        public BrowserFingerprintDF browserFingerprint
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds ten upper-case keys. Eight of them have customParameters_-prefixed counterparts in
    /// DatafastC. SHOPPER_EndToEndIdentity and CTPE_DESCRIPTOR_TEMPLATE have no flat counterpart,
    /// so a value put here is lost when converting to DatafastC.
    /// </summary>
    public class CustomParametersDF
    {
        public string SHOPPER_VAL_BASEIMP
        {
            get;
            set;
        }
        public string SHOPPER_EndToEndIdentity
        {
            get;
            set;
        }
        public string CTPE_DESCRIPTOR_TEMPLATE
        {
            get;
            set;
        }
        public string SHOPPER_ECI
        {
            get;
            set;
        }
        public string SHOPPER_MID
        {
            get;
            set;
        }
        public string SHOPPER_PSERV
        {
            get;
            set;
        }
        public string SHOPPER_VAL_BASE0
        {
            get;
            set;
        }
        public string SHOPPER_TID
        {
            get;
            set;
        }
        public string SHOPPER_VAL_IVA
        {
            get;
            set;
        }
        public string SHOPPER_VERSIONDF
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The flat form of the checkout. The underscores trace the nested path: customer_givenName
    /// maps to CustomerDF.givenName, cart_items_price to ItemsDF.price, and
    /// risk_parameters_USER_DATA2 to RiskDF.parameters.USER_DATA2. It has only one set of cart item
    /// fields, so it can describe just one item. Shipping and billing carry only street1 and
    /// country.
    /// </summary>
    public class DatafastC
    {
        public string customer_givenName
        {
            get;
            set;
        }
        public string customer_middleName
        {
            get;
            set;
        }
        public string customer_surname
        {
            get;
            set;
        }
        public string customer_ip
        {
            get;
            set;
        }
        public string customer_merchantCustomerId
        {
            get;
            set;
        }
        public string merchantTransactionId
        {
            get;
            set;
        }
        public string customer_email
        {
            get;
            set;
        }
        public string customer_identificationDocType
        {
            get;
            set;
        }
        public string customer_identificationDocId
        {
            get;
            set;
        }
        public string cart_items_name
        {
            get;
            set;
        }
        public string cart_items_description
        {
            get;
            set;
        }
        /// <summary>
        /// Price and quantity are strings, so any formatting (for example "10.50") must be applied
        /// before assignment.
        /// </summary>
        public string cart_items_price
        {
            get;
            set;
        }
        public string cart_items_quantity
        {
            get;
            set;
        }
        public string customer_phone
        {
            get;
            set;
        }
        public string shipping_street1
        {
            get;
            set;
        }
        public string billing_street1
        {
            get;
            set;
        }
        public string shipping_country
        {
            get;
            set;
        }
        public string billing_country
        {
            get;
            set;
        }
        /// <summary>
        /// testMode is a free string; this class imposes no allowed values.
        /// </summary>
        public string testMode
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_VAL_BASE0
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_VAL_BASEIMP
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_VAL_IVA
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_MID
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_TID
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_ECI
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_PSERV
        {
            get;
            set;
        }
        public string customParameters_SHOPPER_VERSIONDF
        {
            get;
            set;
        }
        /// <summary>
        /// Mirrors ParametersDF.USER_DATA2 reached through RiskDF.parameters.
        /// </summary>
        public string risk_parameters_USER_DATA2
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The nested form of a card transaction. Scalar fields such as id, amount and currency sit
    /// beside nested objects for the result, the card, the customer, the addresses, the custom
    /// parameters, the risk data and the cart. Each nested object is null until assigned.
    /// </summary>
    public class DatosTarjetaDatafast
    {
        public string id
        {
            get;
            set;
        }
        public string paymentType
        {
            get;
            set;
        }
        public string paymentBrand
        {
            get;
            set;
        }
        /// <summary>
        /// The amount is a string, so the numeric value and its decimal format come from whoever
        /// fills it.
        /// </summary>
        public string amount
        {
            get;
            set;
        }
        public string currency
        {
            get;
            set;
        }
        public string descriptor
        {
            get;
            set;
        }
        public string buildNumber
        {
            get;
            set;
        }
        public string timestamp
        {
            get;
            set;
        }
        public string ndc
        {
            get;
            set;
        }
        public string merchantTransactionId
        {
            get;
            set;
        }
        /// <summary>
        /// The code and description of the outcome. Callers inspect result.code; resultDetails adds
        /// the longer detail fields.
        /// </summary>
        public ResultDF result
        {
            get;
            set;
        }
        public ResultDetailsDF resultDetails
        {
            get;
            set;
        }
        public CardDF card
        {
            get;
            set;
        }
        public CustomerDF customer
        {
            get;
            set;
        }
        public BillingDF billing
        {
            get;
            set;
        }
        public ShippingDF shipping
        {
            get;
            set;
        }
        public CustomParametersDF customParameters
        {
            get;
            set;
        }
        public RiskDF risk
        {
            get;
            set;
        }
        public CartDF cart
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A single cart line. Quantity and price are strings, so computing a line total, for example 2
    /// × "10.50" = 21.00, needs parsing first.
    /// </summary>
    public class ItemsDF
    {
        public string name
        {
            get;
            set;
        }
        public string description
        {
            get;
            set;
        }
        public string quantity
        {
            get;
            set;
        }
        public string price
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds USER_DATA2 so that it can nest under RiskDF.parameters.
    /// </summary>
    public class ParametersDF
    {
        public string USER_DATA2
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Property names keep mixed casing as they stand, for example ConnectorTxID1,
    /// EXTERNAL_SYSTEM_LINK, action and clearingInstituteName. ReferenceNbr and ReferenceNo are
    /// separate properties, and a value in one does not fill the other.
    /// </summary>
    public class ResultDetailsDF
    {
        public string ConnectorTxID1
        {
            get;
            set;
        }
        public string RequestId
        {
            get;
            set;
        }
        public string RiskFraudStatusCode
        {
            get;
            set;
        }
        public string ReferenceNbr
        {
            get;
            set;
        }
        public string BatchNo
        {
            get;
            set;
        }
        public string EXTERNAL_SYSTEM_LINK
        {
            get;
            set;
        }
        public string TotalAmount
        {
            get;
            set;
        }
        public string OrderId
        {
            get;
            set;
        }
        public string RiskStatusCode
        {
            get;
            set;
        }
        public string ExtendedDescription
        {
            get;
            set;
        }
        public string Response
        {
            get;
            set;
        }
        public string clearingInstituteName
        {
            get;
            set;
        }
        public string RiskResponseCode
        {
            get;
            set;
        }
        public string AcquirerResponse
        {
            get;
            set;
        }
        public string action
        {
            get;
            set;
        }
        public string RiskOrderId
        {
            get;
            set;
        }
        public string ReferenceNo
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A pair of code and description. Both are strings, so comparisons are textual.
    /// </summary>
    public class ResultDF
    {
        public string code
        {
            get;
            set;
        }
        public string description
        {
            get;
            set;
        }
    }

    /// <summary>
    /// score is a string next to the nested parameters, so any ranking needs parsing.
    /// </summary>
    public class RiskDF
    {
        public string score
        {
            get;
            set;
        }
        public ParametersDF parameters
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Unlike BillingDF, shipping has no postcode, only street1 and country.
    /// </summary>
    public class ShippingDF
    {
        public string street1
        {
            get;
            set;
        }
        public string country
        {
            get;
            set;
        }
    }
}
