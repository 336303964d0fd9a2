/*
 * Gateway configuration row with ids, a code, several URLs and an image name as strings; test is a
 * nullable bool, so it may be unset.
 */
namespace NorriVo.Core.Entidades
{
    public class ePaymentGateway
    {
        public int paymentGatewayID { get; set; }

        public string name { get; set; }

        public int cdgimnasio { get; set; }

        public string urlApi { get; set; }

        public string code { get; set; }

        public string urlInformation { get; set; }

        public string nameImage { get; set; }

        public bool? test { get; set; }

        public string urlUniquePay { get; set; }

        public string user { get; set; }

    }
}
