/*
 * Holds the two strings nombreUsuario and nombreSucursal, with no logic.
 */
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public class datosUsuario
    {
        public string nombreUsuario { get; set; }
        public string nombreSucursal { get; set; }
    }
}
