/*
 * Describes one tutorial video linked to an application and form, with audit users and dates.
 */
namespace NorriVo.Core.Entidades
{
    public class eTutorialVideo
    {
        public int id { get; set; }
        public string title { get; set; }
        public string technicalName { get; set; }
        public string url { get; set; }
        public int applicationId { get; set; }
        public int formId { get; set; }
        public string formName { get; set; }
        public bool state { get; set; }
        public string creationUser { get; set; }
        /// <summary>
        /// creationDate and modifiedDate are strings, so their format is fixed by whoever fills
        /// them, not by this class.
        /// </summary>
        public string creationDate { get; set; }
        public string modifiedUser { get; set; }
        public string modifiedDate { get; set; }
    }
}
