/*
 * Referral row whose members, including Date and State, are all strings, with no logic.
 */
namespace NorriVo.Core.Entidades
{
    public class Referrs
    {
       public  string Date { get; set; }
       public string referrCode { get; set; }
       public  string Email { get; set; }
       public  string State { get; set; }
       public  string Names { get; set; }

    }
}
