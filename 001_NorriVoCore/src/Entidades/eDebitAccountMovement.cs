/*
 * Public-field copy of a DebitAccount from NorriVo.Core.DAL. getEntityWithoutFK builds it by
 * assigning each of the thirteen fields one for one into a new instance.
 */
using System;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eDebitAccountMovement
    {
        public int DebitAccountID;
        public int cdgimnasio;
        public string ClientID;
        public int PlanID;
        public int BranchID;
        public DateTime CreationDate;
        public string CreationUser;
        public string State;
        public int AccountDebitAccountID;
        /// <summary>
        /// ModifyDate is nullable while CreationDate is not, so a null ModifyDate on the source
        /// stays null after the copy.
        /// </summary>
        public DateTime? ModifyDate;
        public string ModifyUser;
        public bool Active;
        public string ReferenceCollect;

        /// <summary>
        /// Acts like a factory: it reads only obj, never this instance's fields, and returns a new
        /// object. A null obj throws NullReferenceException on the first member read.
        /// </summary>
        public eDebitAccountMovement getEntityWithoutFK(DebitAccount obj)
        {
            eDebitAccountMovement ee = new eDebitAccountMovement
            {
                AccountDebitAccountID = obj.AccountDebitAccountID,
                Active = obj.Active,
                BranchID = obj.BranchID,
                cdgimnasio = obj.cdgimnasio,
                ClientID = obj.ClientID,
                CreationDate = obj.CreationDate,
                CreationUser = obj.CreationUser,
                DebitAccountID = obj.DebitAccountID,
                ModifyDate = obj.ModifyDate,
                ModifyUser = obj.ModifyUser,
                PlanID = obj.PlanID,
                ReferenceCollect = obj.ReferenceCollect,
                State = obj.State
            };
            return ee;
        }
    }
}
