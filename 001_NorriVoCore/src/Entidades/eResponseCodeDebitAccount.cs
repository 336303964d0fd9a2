/*
 * Pairs a response code and its description with the bank it belongs to, by both bank id and bank
 * name. code is a string, so leading zeros are kept.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
     public class eResponseCodeDebitAccount
    {        

        public int responseCodeDebitAccountID { get; set; }
        public string description { get; set; }
        public string code { get; set; }
        public int bankID { get; set; }
        public string bankName { get; set; }
    }
}
