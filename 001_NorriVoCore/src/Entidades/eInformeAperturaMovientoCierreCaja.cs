/*
 * Response row that pairs an int id and a text code with a bank id and a bank name.
 */
namespace NorriVo.Core.Entidades
{
    public class eInformeAperturaMovientoCierreCaja
    {
        public int 	responseCodeDebitAccountID { get; set; }
		public string description { get; set; }
		public string code { get; set; }
		public int bankID { get; set; }
		public string bankName { get; set; }
    }
}
