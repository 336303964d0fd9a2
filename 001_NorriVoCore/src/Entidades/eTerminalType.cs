/*
 * Pairs a terminal type id with its description.
 */
namespace NorriVo.Core.Entidades
{
    public class eTerminalType
    {
        public int terminalTypeId { get; set; }
        public string description { get; set; }
    }
}
