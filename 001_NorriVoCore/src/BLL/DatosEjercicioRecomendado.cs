/*
 * Links an Ejercicio to a Consulta as recommended, with description and note.
 */
namespace NorriVo.Core.BLL
{
    public class DatosEjercicioRecomendado
    {
        public int EjerciciosRecomendados { get; set; }
        public int Ejercicio { get; set; }
        public int Consulta { get; set; }
        public string DescripcionEjercicio { get; set; }
        public string NotaEjercicioRecomendado { get; set; }
    }
}
