/*
 * Antecedent entry with an id, description, user and a string naming a table.
 */
namespace NorriVo.Core.Entidades
{
    public class eAntecedent
    {
        public int antecedentId { get; set; }
        public string strDescription { get; set; }
        public string strUser { get; set; }
        public string strTable { get; set; }
    }
}
