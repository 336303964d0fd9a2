/*
 * Lists a visitor for display with every value, including dates, flags and branch, already turned
 * into a string.
 */
namespace NorriVo.Core.Entidades
{
    public class eVisitors
    {
        public string strVisitorId { get; set; }
        public string strName { get; set; }
        public string strPhone { get; set; }
        public string strAddress { get; set; }
        public string strEmail { get; set; }
        public string strRegisterDate { get; set; }
        public string strHowKnew { get; set; }
        public string strBranch { get; set; }
        public string strEPS { get; set; }
        public string strCommercialAdvisor { get; set; }
        /// <summary>
        /// The authorize and potential client values are strings here, not bools, so their text
        /// form is set by whoever fills them.
        /// </summary>
        public string strAuthorizesEmail { get; set; }
        public string strAuthorizesSMS { get; set; }
        public string strPotentialClient { get; set; }

    }
}
