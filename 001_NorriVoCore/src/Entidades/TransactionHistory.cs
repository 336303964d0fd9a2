/*
 * Transaction row whose Date is a real DateTime that defaults to DateTime.MinValue when unset.
 * Value, CurrencyRate and InvoiceNumber are strings, so any arithmetic on them needs parsing
 * first.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class TransactionHistory
    {
         public DateTime Date { get; set; }
         public string Reference { get; set; }
         public string PaymentOption { get; set; }
         public string Cus { get; set; }
         public string State { get; set; }
         public string CurrencyRate { get; set; }
         public string Value { get; set; }
         public string InvoiceNumber { get; set; }
         public string strSimboloMoneda { get; set; }
         public string concept { get; set; }
    }
}
