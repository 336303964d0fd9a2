/*
 * Groups a commerce's name, its responsible person's name and mail, its phone and its payment
 * methods as plain strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eDataFAQ
    {
        public string nameCommerce { get; set; }
        public string nameResponsableCommerce  { get; set; }
        public string mailResponsableCommerce { get; set; }
        public string telCommerce { get; set; }
        public string paymentMethodsCommerce { get; set; }
    }
}
