namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Pairs a codigoweb string with its descripcion for one entry.
    /// </summary>
    public class eFormasPago
    {
        public string codigoweb { get; set; }
        public string descripcion { get; set; }
    }
}
