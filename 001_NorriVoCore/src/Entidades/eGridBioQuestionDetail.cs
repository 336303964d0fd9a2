/*
 * One question-answer row: the question, the person who answered and whether they are a client,
 * the answer and its date, the same date broken into parts, and branch, invoice and contact data.
 */
using System;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eGridBioQuestionDetail
    {
        public int questionDetailId { get; set; }
        public int cdgimnasio { get; set; }
        public int questionId { get; set; }
        public string description { get; set; }
        public string identifi { get; set; }
        public bool isClient { get; set; }
        /// <summary>
        /// answer is nullable, so null tells an unanswered question apart from a false answer.
        /// </summary>
        public bool? answer { get; set; }        
        public DateTime answerDate { get; set; }
        public int day { get; set; }
        public int month { get; set; }
        public int year { get; set; }
        /// <summary>
        /// hour and minutes are strings, while day, month and year are ints.
        /// </summary>
        public string hour { get; set; }
        public string minutes { get; set; }
        public int branchId { get; set; }
        public int? dianId { get; set; }
        public string planType { get; set; }
        public string resolution { get; set; }
        public int? invoiceNumber { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string cellphone { get; set; }
        public string email { get; set; }
        public string receiptType { get; set; }
    }
}
