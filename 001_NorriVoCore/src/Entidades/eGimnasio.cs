namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Holds nombre, the ints codigo and codigoSbpw, image and client name strings, and a
    /// claveTemporal flag that defaults to false.
    /// </summary>
    public class eGimnasio 
    {
        public string nombre { get; set; }
        public int codigo { get; set; }
        public int codigoSbpw { get; set; }
        public string imagen { get; set; }
        public string imagenCliente { get; set; }
        public string nombreCliente { get; set; }
        public bool claveTemporal { get; set; }        
    }
}
