/*
 * Holder for two nested shapes of a biosecurity survey report: Report holds a row with branch,
 * section, question, positive and negative answer counts, survey id and respondent, and Personas
 * holds a person's type, identification and name.
 */
namespace NorriVo.Core.Entidades
{
    public class eBiosecurityReport
    {
        public class Report
        {
            public int branchId { get; set; }
            public string branchName { get; set; }            
            public int questionId { get; set; }
            public string description { get; set; }
            public int positiveAnswers { get; set; }
            public int negativeAnswers { get; set; }
            public int sectionId { get; set; }
            public string section { get; set; }
            public int surveyId { get; set; }
            public string userIdentifi { get; set; }
            public string userName { get; set; }
            public string userType { get; set; }
            /// <summary>
            /// Survey date as text, not a DateTime.
            /// </summary>
            public string surveyDate { get; set; }           
        }

        public class Personas
        {
            public string tipo { get; set; }
            public string identifi { get; set; }
            public string nombre { get; set; }
        }
    }
}
