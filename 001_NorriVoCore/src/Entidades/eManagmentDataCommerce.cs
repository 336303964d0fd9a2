/*
 * Bundles whether a payment gateway is used and its code with lists of commerce data, branches and
 * payment methods.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eManagmentDataCommerce
    {
        public bool withPaymentGateway { get; set; }
        public string codePaymentGateway { get; set; }
        public List<eDataCommerce> dataCommerce { get; set; }
        public List<eGenericEntity> branchs { get; set; }
        public List<eGenericEntity> paymentMethods { get; set; }
    }
}
