/*
 * Pairs an EvaluacionPorSistema id and description with a yes-or-no Respuesta.
 */
namespace NorriVo.Core.BLL
{
    public class DatosEvaluacionXSistemas
    {
        public int EvaluacionPorSistema { get; set; }
        public string Descripcion { get; set; }
        public bool Respuesta { get; set; }
    }
}
