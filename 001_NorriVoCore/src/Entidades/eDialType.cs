/*
 * Pairs an int dialTypeId with its text description.
 */
namespace NorriVo.Core.Entidades
{
    public class eDialType
    {
        public int dialTypeId { get; set; }
        public string description { get; set; }
    }
}
