/*
 * Links an Ejercicio to a Consulta as contraindicated, with description and note.
 */
namespace NorriVo.Core.BLL
{
    public class DatosEjercicioContraindicado
    {
        public int EjerciciosContraindicados { get; set; }
        public int Ejercicio { get; set; }
        public int Consulta { get; set; }
        public string DescripcionEjercicio { get; set; }
        public string NotaEjercicioContraindicado { get; set; }
    }
}
