/*
 * Bank code and name with an untyped object list of subscription entries.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eBankSubscription
    {
        public string code { get; set; }
        public string bankName { get; set; }
        public List<Object> subscription { get; set; }
    }
}
