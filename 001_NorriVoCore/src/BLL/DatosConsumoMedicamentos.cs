/*
 * Holds one medicamento with its consumption time, dosis and tratamiento, all as text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosConsumoMedicamentos
    {
        public string medicamento { get; set; }
        public string tiempoconsumo { get; set; }
        public string dosis { get; set; }
        public string tratamiento { get; set; }
    }
}
