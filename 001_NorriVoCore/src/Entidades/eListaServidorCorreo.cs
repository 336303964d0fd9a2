/*
 * Holds mail server values: the SMTP host, a numeric port, the user, contraseña and an error text.
 */
namespace NorriVo.Core.Entidades
{
    public class eListaServidorCorreo
    {
        public string servidorsmtp { get; set; }
        public int puerto { get; set; }
        public string usuario { get; set; }
        public string contraseña { get; set; }
        public string error { get; set; }
    }
}
