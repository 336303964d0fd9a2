namespace Solnotra.NorriVo.Clases
{
    /// <summary>
    /// Applications a session of the central user service (wsMelleTia.MetodosSession, intfkIdAplicacion)
    /// belongs to: the gym application is 8, as the other employee master pages pass it.
    /// </summary>
    public enum TiposUsuarios
    {
        Gym = 8
    }
}
