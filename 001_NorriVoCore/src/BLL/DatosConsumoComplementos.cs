/*
 * Holds one complemento with its consumption time and dosis, all as text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosConsumoComplementos
    {
        public string complemento { get; set; }
        public string tiempoconsumo { get; set; }
        public string dosis { get; set; }
    }
}
