namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// One row of the app mobile log report: a client's log entries on one day.
    /// </summary>
    public class eLogAppMobile
    {
        public string strIdentificacion { get; set; }
        public string strNombreCliente { get; set; }
        public string dtmFecha { get; set; }
        public int intCantidad { get; set; }
    }
}
