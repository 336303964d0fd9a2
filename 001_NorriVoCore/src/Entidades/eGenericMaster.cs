/*
 * Pairs a master-table id with free-text observation for that entry.
 */
namespace NorriVo.Core.Entidades
{
    public class eGenericMaster
    {
        public int masterID { get; set; }
        public string observation { get; set; }
    }
}
