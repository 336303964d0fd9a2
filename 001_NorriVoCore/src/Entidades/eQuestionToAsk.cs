/*
 * Question text with an int id, a bool response and an int order.
 */
namespace NorriVo.Core.Entidades
{
    public class eQuestionToAsk
    {

        public int questionId { get; set; }

        public string description { get; set; }

        public bool response { get; set; }

        public int order { get; set; }
    }
}
