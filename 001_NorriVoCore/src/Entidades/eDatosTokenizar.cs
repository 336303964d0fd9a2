/*
 * Gathers the fields for one tokenizing request. The card and holder fields are strings, while
 * cuotas and tipoDocumento are ints. Nothing here checks format or length, including for
 * numeroTarjeta, cvv and fechaVencimientoTarjeta, so any such checks fall to the code that fills
 * or reads this object.
 */
namespace NorriVo.Core.Entidades
{
    public class eDatosTokenizar
    {
        public string numeroTarjeta { get; set; }
        public string cvv { get; set; }
        public string fechaVencimientoTarjeta { get; set; }
        public int cuotas { get; set; }
        public int tipoDocumento { get; set; }
        public string identificacionTitular { get; set; }
        public string nombresTitutar { get; set; }
        public string apellidosTitutar { get; set; }
        public string correoTitutar { get; set; }
        public string direccionTitutar { get; set; }
        public string celularTitutar { get; set; }
        public string telefonoTitutar { get; set; }
        public string identificacion { get; set; }
    }
}
