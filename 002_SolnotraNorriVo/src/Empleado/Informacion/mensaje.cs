namespace Solnotra.NorriVo.Empleado.Informacion
{
    /// <summary>
    /// Kind of message passed to Funciones.Mostrar_Mensaje: 1 shows it as a success, any other
    /// value as an error.
    /// </summary>
    public enum mensaje
    {
        MENSAJE_EXITO = 1,
        MENSAJE_ERROR = 2
    }
}
