/*
 * Bank record with id, name, code, a separate code for debit accounts, and flags for integration,
 * charge and state.
 */
namespace NorriVo.Core.Entidades
{
    public class eBank
    {
        public int bankID { get; set; }
        public string name { get; set; }
        public string bankCode { get; set; }
        public bool integration { get; set; }
        public bool charge {get; set; }
        public bool state { get; set; }
        public string bankCodeDebitAccount { get; set; }
    }
}
