/*
 * Describes a referral campaign with its start and end dates kept as strings, a count of gift
 * days, and a branch. Its state is held twice, as text in strState and as bitState; nothing here
 * keeps the two in step.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
     public class eReferredCampaing
    {
         public int intCampaingID { get; set; }
         public string strDescription { get; set; }
         public string dtmInitDate { get; set; }
         public string dtmFinishDate { get; set; }
         public int intGiftDays { get; set; }
         public string strBranchName { get; set; }
         public int intBranchID { get; set; }
         public string strState { get; set; }
         public bool bitState { get; set; }
    }
}
