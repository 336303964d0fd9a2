/*
 * Links an Objetivo id to an Identificacion, with description and note text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosObjetivos
    {
        public int Objetivo { get; set; }
        public string Identificacion { get; set; }
        public string DescripcionObjetivo { get; set; }
        public string Nota { get; set; }
    }
}
