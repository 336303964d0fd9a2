/*
 * Pairs a name with the raw bytes of one contract attachment.
 */
namespace NorriVo.Core.Entidades
{
    public class eContractToAttachment
    {
        public string name { get; set; }
        public byte[] attachment { get; set; }
    }
}
