/*
 * Holds six string properties: a key and value pair, two auxiliary strings and two page strings.
 */
namespace NorriVo.Core.Entidades
{
    public class EKeyValue
    {
        public string key { get; set; }
        public string value { get; set; }
        public string aux { get; set; }
        public string aux2 { get; set; }
        public string pageAnswerPay { get; set; }
        public string pageRedirectBegin { get; set; }
    }
}
