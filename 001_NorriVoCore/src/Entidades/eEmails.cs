namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Pairs a display name string with an email string.
    /// </summary>
    public class eEmails
    {
        public string name { get; set; }
        public string email { get; set; }
    }
}
