/*
 * String-dated form of a debit account row. It carries the same core ids and audit fields as
 * eDebitAccountMovement, plus planName, branchName and three strCodigoPromo* strings that
 * eDebitAccountMovement does not have.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eDebitAccount
    {
        public int debitAccountID { get; set; }
        public int cdgimnasio { get; set; }
        public string clientID { get; set; }
        public int planID { get; set; }
        public int branchID { get; set; }
        /// <summary>
        /// creationDate and modifyDate are strings here, unlike the DateTime and DateTime? fields
        /// of eDebitAccountMovement, so any parsing or formatting is left to the code using them.
        /// </summary>
        public string creationDate { get; set; }
        public string creationUser { get; set; }
        public string state { get; set; }
        public int accountDebitAccountID { get; set; }
        public string modifyDate { get; set; }
        public string modifyUser { get; set; }
        public bool active { get; set; }
        public string planName { get; set; }
        public string branchName { get; set; }
        public string referenceCollect { get; set; }
        public string strCodigoPromoActividad { get; set; }
        public string strCodigoPromoConvenio { get; set; }
        public string strCodigoPromoCampana { get; set; }
    }
}
