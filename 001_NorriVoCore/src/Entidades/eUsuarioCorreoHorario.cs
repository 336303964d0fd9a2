namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// A member whose booking was cancelled with a class schedule: name, e-mail, identification,
    /// the class and the megas or tickets given back, for the notification e-mail.
    /// </summary>
    public class eUsuarioCorreoHorario
    {
        public string nombreUsuario { get; set; }
        public string email { get; set; }
        public double usuarioIdentifi { get; set; }
        public string clase { get; set; }
        public int megasPuntos { get; set; }
    }
}
