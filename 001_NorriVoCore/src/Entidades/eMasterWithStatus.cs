/*
 * Key and value pair whose nullable state adds a third, unset value.
 */
namespace NorriVo.Core.Entidades
{
    public class eMasterWithStatus
    {
        public string key { get; set; }
        public string value { get; set; }
        public bool? state { get; set; }
    }
}
