namespace Solnotra.NorriVo.Autoregistro
{
    /// <summary>
    /// The gym's guardian rule as the sign-up page reads it (Datos.ExigeAcudiente): whether a guardian is required
    /// and the age of majority.
    /// </summary>
    public class clsConfiguracion
    {
        public bool bitExigeAcudiente { get; set; }
        public int intMayoriaEdad { get; set; }
    }
}
