/*
 * Header data for a bank collection: bank, gym nit and name, agreement code, dates as text, and an
 * untyped object list holding the collection entries.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eBankCollect
    {
        public string code { get; set; }
        public string bankName { get; set; }
        public string nit { get; set; }
        public string nameGym { get; set; }
        public string agreementCode { get; set; }
        public string generateDate { get; set; }
        public string dateCollect { get; set; }
        public List<Object> collect { get; set; }
    }
}
