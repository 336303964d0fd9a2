namespace Solnotra.NorriVo.Empleado.Configuracion
{
    /// <summary>
    /// Enumerations the configuration pages compare ids against.
    /// </summary>
    public static class Enumerations
    {
        /// <summary>
        /// Ids of the social networks (Gym_Social_Networks) a gym can enable for social login.
        /// </summary>
        public enum enum_social_network_types
        {
            facebook = 1,
            google = 2
        }
    }
}
