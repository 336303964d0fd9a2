/*
 * Pairs one question name with its answer, both stored as strings.
 */
namespace NorriVo.Core.Entidades
{
    public class Poll
    {
         public string  QuestionName { get; set; }
         public string answer { get; set; }
    }
}
