/*
 * Describes one row of an accounting account grid: branch, configuration type, account, account
 * type and state.
 */
namespace NorriVo.Core.Entidades
{
    public class gridAccountingAccount
    {
        public int id { get; set; }
        public string branchName { get; set; }
        public int idConfigurationType { get; set; }
        public string accountingAccount { get; set; }
        public string accountingAccountType { get; set; }
        public bool state { get; set; }
    }
}
