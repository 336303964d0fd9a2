/*
 * One detail row that ties a result to an age range and a repetition count, with int range bounds
 * and a string repetition value.
 */
namespace NorriVo.Core.Entidades
{
    public class eEvaluacionAptitudDet
    {
        public int id { get; set; }
        public int intIdActitud { get; set; }
        public int intRangoInicialEdad { get; set; }
        public int intRangoFinalEdad { get; set; }
        public string strCantidadRepeticiones { get; set; }
        public string strResultado { get; set; }
        public int intIdResultado { get; set; }
    }
}
