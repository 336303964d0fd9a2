/*
 * Holds an employee id, a register value and a signature, all as strings that stay null until set.
 */
namespace NorriVo.Core.Entidades
{
    public class eSignatureRegister
    {
        public string employedID { get; set; }
        public string register { get; set; }
        public string signature { get; set; }
    }
}
