/*
 * Carries a gym id and a mail address as two strings, both null until set.
 */
namespace NorriVo.Core.Entidades
{
    public class eRememberPass
    {
        public string Idgym { get; set; }
        public string Mail { get; set; }
    }
}
