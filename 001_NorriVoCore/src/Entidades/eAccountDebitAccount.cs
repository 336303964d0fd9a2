/*
 * Two shapes of one debit-account record. eAccountDebitAccount keeps the date as text and adds
 * display names for the bank and account type. eAccountDebitAccountEntity mirrors the DAL
 * AccountDebitAccount with a typed creation date, a nullable modify date and a nullable holder id
 * type. getEntityWithoutFK fills a new entity from a DAL object by copying sixteen fields, so the
 * result has none of the DAL object's other members.
 */
using System;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eAccountDebitAccount
    {
        public int accountDebitAccountID { get; set; }
        public string clientID { get; set; }
        public int holderIdType { get; set; }
        public string holderID { get; set; }
        public string holderName { get; set; }
        public int bankID { get; set; }
        public int accountType { get; set; }
        public string accountNumber { get; set; }
        public string state { get; set; }
        /// <summary>
        /// Creation date kept as a string here, unlike the DateTime DateCreation of the entity
        /// class below.
        /// </summary>
        public string dateCreation { get; set; }
        public string user { get; set; }
        public bool active { get; set; }
        public string bankName { get; set; }
        public string accountTypeName { get; set; }
        public string bankCode { get; set; }
        public string reference { get; set; }
        public int cdgimnasio { get; set; }
        public string ClientID_Autoregistro { get; set; }
    }

    public class eAccountDebitAccountEntity
    {
        public int AccountDebitAccountID { get; set; }
        public string ClientID { get; set; }
        public string HolderID { get; set; }
        public string HolderName { get; set; }
        public int BankID { get; set; }
        public int AccountType { get; set; }
        public string AccountNumber { get; set; }
        public string State { get; set; }
        public DateTime DateCreation { get; set; }
        public string User { get; set; }
        public bool Active { get; set; }
        public Nullable<DateTime> DateModify { get; set; }
        public string UserModify { get; set; }
        public int cdgimnasio { get; set; }
        public string Reference { get; set; }
        /// <summary>
        /// Nullable in the entity, while the view class above declares holderIdType as a plain int.
        /// </summary>
        public Nullable<int> holderIdType { get; set; }

        /// <summary>
        /// Reads only the given obj and none of this instance's fields, and returns a fresh entity.
        /// A null obj throws a NullReferenceException at the first property read, since nothing
        /// checks it first.
        /// </summary>
        public eAccountDebitAccountEntity getEntityWithoutFK(AccountDebitAccount obj)
        {
            eAccountDebitAccountEntity item = new eAccountDebitAccountEntity();
            item.AccountDebitAccountID = obj.AccountDebitAccountID;
            item.ClientID = obj.ClientID;
            item.HolderID = obj.HolderID;
            item.HolderName = obj.HolderName;
            item.BankID = obj.BankID;
            item.AccountType = obj.AccountType;
            item.AccountNumber = obj.AccountNumber;
            item.State = obj.State;
            item.DateCreation = obj.DateCreation;
            item.User = obj.User;
            item.Active = obj.Active;
            item.DateModify = obj.DateModify;
            item.UserModify = obj.UserModify;
            item.cdgimnasio = obj.cdgimnasio;
            item.Reference = obj.Reference;
            item.holderIdType = obj.holderIdType;
            return item;
        }

    }
}
